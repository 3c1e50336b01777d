namespace dralaria.driver.heart.module.models;

/// <summary>
/// Represents the result of a RS485 command
/// </summary>
public record struct CommandResult(bool IsCompleted);
