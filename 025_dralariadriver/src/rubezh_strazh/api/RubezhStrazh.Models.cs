/*
 * Wire-level enums and string constants for the Rubezh Strazh API, read and written by the
 * driver's device classes. Where a member's name differs from its text on the wire, an EnumMember
 * attribute gives the serialized text. For example, CardBoxType.Taking is written as "taking".
 * IIdentifiable marks objects that carry an optional Uuid. IRubezhEvent marks events that carry a
 * Timestamp. The internal static classes hold event reason and type texts as plain string
 * constants, for comparing against event fields.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace dralaria.driver.rubezh_strazh.api;

#region CommonFields

public interface IIdentifiable
{
    /// <summary>
    /// Nullable, so an implementing object can exist without a Uuid.
    /// </summary>
    public string? Uuid { get; }
}

public enum NotificationType
{
    [EnumMember(Value = "INFO")] INFO,
    [EnumMember(Value = "WARN")] WARN,
    [EnumMember(Value = "ALERT")] ALERT,
}

public enum NotificationSource
{
    [EnumMember(Value = "HARDWARE")] HARDWARE,
    [EnumMember(Value = "NETWORK")] NETWORK,
    [EnumMember(Value = "SERVICE")] SERVICE,
    [EnumMember(Value = "SECURITY")] SECURITY,
}

/// <summary>
/// Member names start with an underscore because a C# identifier cannot begin with a digit. Each
/// value equals its rate, so a cast gives the number; for example, (int)Baudrate._115200 is 115200.
/// </summary>
public enum Baudrate
{
    _9600 = 9600,
    _19200 = 19200,
    _38400 = 38400,
    _57600 = 57600,
    _115200 = 115200,
}

public enum CardBoxType
{
    [EnumMember(Value = "taking")] Taking,
    [EnumMember(Value = "returning")] Returning,
}

#endregion

#region Content

internal static class EventReason
{
    internal const string ACCESS_REQUEST = "ACCESS REQUEST";
    internal const string DURESS_PIN_CODE = "DURESS PIN CODE";
}

/// <summary>
/// nameof makes each constant equal to its own identifier, so REQUEST is "REQUEST".
/// PARTIALLY_EXECUTED is spelled out because its text contains a space, which an identifier cannot
/// hold.
/// </summary>
internal static class EventType
{
    internal const string REQUEST = nameof(REQUEST);
    internal const string ALLOWED = nameof(ALLOWED);
    internal const string EXECUTED = nameof(EXECUTED);
    internal const string PARTIALLY_EXECUTED = "PARTIALLY EXECUTED";
    internal const string UNEXECUTED = nameof(UNEXECUTED);
    internal const string FORBIDDEN = nameof(FORBIDDEN);
}

public enum UserRole
{
    [EnumMember(Value = "admin")] Admin,
    [EnumMember(Value = "user")] User,
}

public enum ExtPrivileges
{
    [EnumMember(Value = "SET_AP_STATE")] SET_AP_STATE,
    [EnumMember(Value = "SET_ON_GUARD")] SET_ON_GUARD,
    [EnumMember(Value = "UNSET_ON_GUARD")] UNSET_ON_GUARD,
    [EnumMember(Value = "START_AUTOMATION")] START_AUTOMATION,
    [EnumMember(Value = "CONFIRM_ACCESS")] CONFIRM_ACCESS,
}

public interface IRubezhEvent
{
    public long Timestamp { get; set; }
}

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum AccessPointType
{
    [EnumMember(Value = "single")] Single,
    [EnumMember(Value = "double")] Double,
    [EnumMember(Value = "turnstile")] Turnstile,
    [EnumMember(Value = "turnstile_with_card_box")] Turnstile_with_card_box,
    [EnumMember(Value = "barrier")] Barrier,
    [EnumMember(Value = "mantrap")] Mantrap,
}

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum AccessPointState
{
    [EnumMember(Value = "NORMAL")] NORMAL,
    [EnumMember(Value = "BLOCKED")] BLOCKED,
    [EnumMember(Value = "BLOCKED_SIDE_A")] BLOCKED_SIDE_A,
    [EnumMember(Value = "BLOCKED_SIDE_B")] BLOCKED_SIDE_B,
    [EnumMember(Value = "UNBLOCKED")] UNBLOCKED,
    [EnumMember(Value = "GUARDED")] GUARDED,
}

public enum IdentMethod
{
    [EnumMember(Value = "card")] Card,
    [EnumMember(Value = "card_and_pin")] CardAndPin,
    [EnumMember(Value = "card_or_pin")] CardOrPin,
    [EnumMember(Value = "bio")] Bio,
    [EnumMember(Value = "multi_factor")] MultiFactor,
    [EnumMember(Value = "lpr")] Lpr,
    [EnumMember(Value = "lpr_and_card")] LprAndCard,
}

/// <summary>
/// The underscore-prefixed members stand for the digit strings "0" and "1" given in their
/// EnumMember values, since identifiers cannot start with a digit.
/// </summary>
public enum SubdeviceState
{
    [EnumMember(Value = "")] Empty,
    [EnumMember(Value = "0")] _0,
    [EnumMember(Value = "1")] _1,
}

#endregion
