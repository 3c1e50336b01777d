namespace dralaria.driver.heart.module.models;

/// <summary>
/// Represents the root connection state
/// </summary>
/// <param name="IsConnected">Is the driver connected to the RS485 root</param>
public record RootConnectionState(bool IsConnected);
