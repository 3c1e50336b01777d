namespace dralaria.driver.paxton.module.models.events;

/// <summary>
/// An entry of the server's event log; <see cref="Address"/> is the door's, empty for the server's own events.
/// </summary>
public class DoorEvent
{
    public ulong Id { get; set; }
    public string Address { get; set; } = string.Empty;
    public string EventType { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public DateTime Time { get; set; }

    /// <summary>
    /// A door's states, decoded from its status flags.
    /// </summary>
    public class DoorStatus
    {
        public Dictionary<string, bool> Statuses { get; set; } = [];
    }
}
