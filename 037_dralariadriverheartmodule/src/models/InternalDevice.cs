namespace dralaria.driver.heart.module.models;

/// <summary>
/// Represents a HEART module/device
/// </summary>
/// <param name="Name">Module name</param>
/// <param name="Address">Terminal number</param>
public record struct InternalDevice(string Name, int Address);
