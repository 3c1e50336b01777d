/*
 * Holds root-level settings, which consist only of an IP address string.
 */
namespace dralaria.driver.opc.da.module.api.models;

public readonly record struct RootSettings(string IpAddress);
