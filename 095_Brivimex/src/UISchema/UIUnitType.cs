using System.Runtime.Serialization;

namespace Brivimex.UISchema;

/// <summary>
/// Time units for UI values; Seconds is zero and thus the default.
/// </summary>
public enum UIUnitType
{
    [EnumMember(Value = "seconds")]
    Seconds = 0,

    [EnumMember(Value = "minutes")]
    Minutes = 1,

    [EnumMember(Value = "hours")]
    Hours = 2
}
