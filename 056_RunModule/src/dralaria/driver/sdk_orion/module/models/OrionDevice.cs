namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// Represents an Orion device with its links to people, access levels, and timezones.
/// </summary>
public record OrionDevice
{
    /// <summary>
    /// The unique identifier for the Orion device.
    /// </summary>
    public Guid OrionDeviceId { get; set; }
    
    /// <summary>
    /// The IP address of the Orion device.
    /// </summary>
    public required string IpAddress { get; set; }
    
    /// <summary>
    /// The links between carpark people and Orion people within this device.
    /// </summary>
    public ICollection<OrionPersonLink> People { get; } = [];
    /// <summary>
    /// The links between carpark access levels and Orion access levels within this device.
    /// </summary>
    public ICollection<OrionAccessLevelLink> AccessLevels { get; } = [];
    /// <summary>
    /// The links between carpark timezones and Orion timezones within this device.
    /// </summary>
    public ICollection<OrionTimezoneLink> Timezones { get; } = [];
}
