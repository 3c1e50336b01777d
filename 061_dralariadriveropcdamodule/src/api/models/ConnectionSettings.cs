using System.Net;

namespace dralaria.driver.opc.da.module.api.models;

/// <summary>
///     Holds connection settings
/// </summary>
/// <param name="IpAddress">OPC Server hostname or IP</param>
/// <param name="Credentials">Login credentials</param>
public record struct ConnectionSettings(string IpAddress, NetworkCredential Credentials);
