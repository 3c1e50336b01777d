using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

/// <summary>
/// Same envelope fields as RootResponse. Read Result before Status, since a nonzero code comes with
/// ErrorMsg and Status may be absent.
/// </summary>
public record DoorStateResponse(int AccessId, int Result, string ErrorMsg, IReadOnlyList<Status> Status)
{
    [JsonPropertyName("access_id")]
    public int AccessId { get; init; } = AccessId;

    [JsonPropertyName("result")]
    public int Result { get; init; } = Result;

    [JsonPropertyName("error_msg")]
    public string ErrorMsg { get; init; } = ErrorMsg;

    /// <summary>
    /// Null when the key is missing from the reply. The deserializer passes the default to the
    /// constructor.
    /// </summary>
    [JsonPropertyName("status")]
    public IReadOnlyList<Status> Status { get; init; } = Status;
}

/// <summary>
/// Represents a status entry from the DISS api response.
/// </summary>
/// <param name="DoorName">Name of the door</param>
/// <param name="DoorClosed">Shows if the door switch is open or closed.</param>
/// <param name="PushButtonShort">Shows if the push button is active or not.</param>
/// <param name="Alarm0Short">Shows if the sensor alarm0 is short or not.</param>
/// <param name="Alarm1Short">Shows if the sensor alarm1 is short or not.</param>
/// <param name="DoorRelayOn">Shows if the door relay on the lock is activated or not.</param>
/// <param name="AlarmRelayOn">Shows if the alarm relay on the lock is activated or not.</param>
/// <param name="DoorMode">Shows the operational mode of the door.</param>
/// <param name="LinkStatus">Shows if the door is connected or not.</param>
public record Status(
    string DoorName,
    bool DoorClosed,
    bool PushButtonShort,
    bool Alarm0Short,
    bool Alarm1Short,
    bool DoorRelayOn,
    bool AlarmRelayOn,
    string DoorMode,
    bool LinkStatus)
{
    /// <summary>
    /// Each parameter name must match its property name for System.Text.Json to bind it to the
    /// renamed JSON key.
    /// </summary>
    [JsonPropertyName("door_name")]
    public string DoorName { get; init; } = DoorName;

    /// <summary>
    /// A missing boolean key reads as false, so an absent door_closed looks the same as an open
    /// door.
    /// </summary>
    [JsonPropertyName("door_closed")]
    public bool DoorClosed { get; init; } = DoorClosed;

    [JsonPropertyName("push_button_short")]
    public bool PushButtonShort { get; init; } = PushButtonShort;

    [JsonPropertyName("alarm0_short")]
    public bool Alarm0Short { get; init; } = Alarm0Short;

    [JsonPropertyName("alarm1_short")]
    public bool Alarm1Short { get; init; } = Alarm1Short;

    [JsonPropertyName("door_relay_on")]
    public bool DoorRelayOn { get; init; } = DoorRelayOn;

    [JsonPropertyName("alarm_relay_on")]
    public bool AlarmRelayOn { get; init; } = AlarmRelayOn;

    /// <summary>
    /// Kept as a string, so any mode text the service sends is accepted without validation.
    /// </summary>
    [JsonPropertyName("door_mode")]
    public string DoorMode { get; init; } = DoorMode;

    /// <summary>
    /// False covers both a disconnected door and a missing link_status key.
    /// </summary>
    [JsonPropertyName("link_status")]
    public bool LinkStatus { get; init; } = LinkStatus;
}
