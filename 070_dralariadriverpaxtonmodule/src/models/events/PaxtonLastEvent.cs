namespace dralaria.driver.paxton.module.models.events;

/// <summary>
/// The id of the last server event read for a device.
/// </summary>
public class PaxtonLastEvent
{
    public int Id { get; set; }
    public string DeviceIndex { get; set; } = string.Empty;
    public ulong LastEventId { get; set; }
}
