using dralaria.driver.sdk_orion.module.api.interfaces;

namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// The root class for the database handler's links between carpark objects with a string ID and Orion objects with a numeric ID within a specific Orion device.
/// </summary>
public abstract record OrionLink : IContextLink<string, int>
{
    /// <summary>
    /// The carpark ID
    /// </summary>
    public string InnerId { get; set; } = string.Empty;

    /// <summary>
    /// The Orion ID
    /// </summary>
    public int OuterId { get; set; }
    
    /// <summary>
    /// The ID of the device with which this link is associated.
    /// </summary>
    public Guid OrionDeviceId { get; set; }
    
    /// <summary>
    /// The Orion device to which this link is associated.
    /// </summary>
    public OrionDevice? OrionDevice { get; set; }
}
