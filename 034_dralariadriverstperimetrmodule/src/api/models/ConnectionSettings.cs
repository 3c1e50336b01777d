/*
 * Value record carrying the parameters used to reach a device over a connection.
 */
namespace dralaria.driver.st_perimetr.module.api.models;

public record struct ConnectionSettings(
    ushort ConnectionType,
    ushort Timeout,
    string Password,
    string Ip,
    ushort UdpPort,
    string SerialPort);
