/*
 * Holds one server log event with its fields kept as text, plus read-only views that parse them.
 * Each parsed view turns missing or unparsable text into 0 or null instead of throwing.
 * GetEventObject uses the main event code to decide whether an event concerns the listed doors or
 * its device, and WSMsg wraps a single event.
 */
namespace dralaria.driver.suprema.module.api;

/// <summary>
/// One event of the server's log as the driver reads it (built from an EventRow).
/// </summary>
public class WSEvent
{
    public string? Id { get; set; }
    public DateTime? ServerDatetime { get; set; }
    public DateTime? Datetime { get; set; }
    public string? Index { get; set; }
    /// <summary>
    /// The event number arrives as text; "1523" gives 1523, while null or non-numeric text gives 0.
    /// </summary>
    public long IndexInt => long.TryParse(Index, out var index) ? index : 0;
    public string? UserIdName { get; set; }
    public WSUserId? UserId { get; set; }
    public WSUserGroupId? UserGroupId { get; set; }
    public string? UserPhone { get; set; }
    public string? UserEmail { get; set; }
    public WSDeviceId? DeviceId { get; set; }
    public WSEventTypeId? EventTypeId { get; set; }
    public string? IsDst { get; set; }
    public string? Parameter { get; set; }
    public WSTimezone? Timezone { get; set; }
    public string? UserUpdateByDevice { get; set; }
    public string? Hint { get; set; }
    public string? Temperature { get; set; }
    /// <summary>
    /// Parsed with the invariant culture, so "36.5" reads as 36.5 whatever the machine's locale;
    /// null or unparsable text gives null.
    /// </summary>
    public double? TemperatureDouble => double.TryParse(Temperature, System.Globalization.CultureInfo.InvariantCulture, out var t) ? t : null;
    public IList<WSDoorId>? DoorIdList { get; set; }
    public string? PktDeviceId { get; set; }

    /// <summary>
    /// Door events (main codes 0x5000 to 0x5E00) concern the doors listed; any other event its device.
    /// </summary>
    public EventObject GetEventObject() =>
        EventTypeId?.MainEvent is >= SupremaEvent.UNLOCKED and <= SupremaEvent.UNLOCK_DOOR ? EventObject.Door : EventObject.Device;
}

public class WSMsg
{
    public WSEvent? Event { get; set; }
}

public class WSUserId
{
    public string? UserId { get; set; }
    public string? Name { get; set; }
    public string? PhotoExists { get; set; }
    /// <summary>
    /// A missing id, or one that is negative or too large for ulong, gives null rather than 0.
    /// </summary>
    public ulong? UserIdUInt64 => ulong.TryParse(UserId, out var id) ? id : null;
    /// <summary>
    /// Any casing of "true", such as "True", counts; null or any other text gives false.
    /// </summary>
    public bool PhotoExistsBool => PhotoExists?.ToLower() == "true";
}

public class WSUserGroupId
{
    public string? Id { get; set; }
    public string? Name { get; set; }
}

public class WSDeviceId
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    /// <summary>
    /// A null or non-numeric id reads as 0.
    /// </summary>
    public long IdLong => long.TryParse(Id, out var id) ? id : 0;
}

public class WSDoorId
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    /// <summary>
    /// A null or non-numeric id reads as 0.
    /// </summary>
    public long IdLong => long.TryParse(Id, out var id) ? id : 0;
}

public class WSTimezone
{
    public string? Half { get; set; }
    public string? Hour { get; set; }
    public string? Negative { get; set; }
}

public enum EventObject
{
    Device,
    Door
}

/// <summary>
/// Main event codes (the high byte of an event type code, see EventTypeCodeExtensions).
/// </summary>
public enum SupremaEvent
{
    VERIFY_SUCCESS = 0x1000,
    IDENTIFY_SUCCESS = 0x1300,
    UNLOCKED = 0x5000,
    UNLOCK_DOOR = 0x5E00
}
