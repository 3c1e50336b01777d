/*
 * Enumerations for device settings. Their EnumMember values give the exact strings written and
 * read by serializers that honour the attribute, independent of the C# member names.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public enum Baudrate
{
    /// <summary>
    /// Each member's numeric value equals its rate, so (int)Baudrate._9600 yields 9600 directly.
    /// </summary>
    _9600 = 9600,
    _19200 = 19200,
    _38400 = 38400,
    _57600 = 57600,
    _115200 = 115200,
}

public enum AccessPointState
{
    [EnumMember(Value = "NORMAL")]
    NORMAL,

    [EnumMember(Value = "BLOCKED")]
    BLOCKED,

    [EnumMember(Value = "BLOCKED_SIDE_A")]
    BLOCKED_SIDE_A,

    [EnumMember(Value = "BLOCKED_SIDE_B")]
    BLOCKED_SIDE_B,

    [EnumMember(Value = "UNBLOCKED")]
    UNBLOCKED,

    [EnumMember(Value = "GUARDED")]
    GUARDED,
}

public enum SubdeviceState
{
    /// <summary>
    /// The empty string maps to Empty, and "0" and "1" map to _0 and _1.
    /// </summary>
    [EnumMember(Value = "")]
    Empty,

    [EnumMember(Value = "0")]
    _0,

    [EnumMember(Value = "1")]
    _1
}

public enum AccessPointType
{
    [EnumMember(Value = "single")]
    Single,

    [EnumMember(Value = "double")]
    Double,

    [EnumMember(Value = "turnstile")]
    Turnstile,

    [EnumMember(Value = "turnstile_with_card_box")]
    Turnstile_with_card_box,

    [EnumMember(Value = "barrier")]
    Barrier,

    [EnumMember(Value = "mantrap")]
    Mantrap
}

public enum CardBoxType
{
    [EnumMember(Value = "taking")]
    Taking,

    [EnumMember(Value = "returning")]
    Returning
}
