namespace dralaria.driver.heart.module.models;

/// <summary>
/// Represents RS485 connection settings
/// </summary>
public record struct ConnectionSettings(string Ip, ushort Port);
