namespace dralaria.driver.heart.module.models;

/// <summary>
/// Represents a HEART module state
/// </summary>
/// <param name="TerminalNumber">Terminal number</param>
/// <param name="IsConnected">Connection status</param>
public record struct InternalState(int TerminalNumber, bool IsConnected);
