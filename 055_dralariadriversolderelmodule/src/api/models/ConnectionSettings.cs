/*
 * Holds the four values needed to connect and sign in to a device.
 */
namespace dralaria.driver.solderel.module.api.models;
public record struct ConnectionSettings(string IpAddress, int Port, string Login, string Password) { }
