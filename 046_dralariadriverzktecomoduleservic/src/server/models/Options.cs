/*
 * Immutable record pairing a serial number with named string properties.
 */
namespace dralaria.driver.zkteco.module.services.server.models;

public record Options(string SerialNumber, IDictionary<string, string> Properties);
