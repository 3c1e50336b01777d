using System.Runtime.Serialization;

namespace Brivimex.UISchema;

/// <summary>
/// Interval kinds for a UI schema; Variable is zero, so an unset value serializes as "variable".
/// </summary>
public enum UIIntervalType
{
    [EnumMember(Value = "variable")]
    Variable = 0,

    [EnumMember(Value = "daily")]
    Daily = 1,

    [EnumMember(Value = "weekly")]
    Weekly = 2,

    [EnumMember(Value = "monthly")]
    Monthly = 3,

    [EnumMember(Value = "arbitrary_with_predefined_patterns")]
    ArbitraryWithPredefinedPatterns = 4
}
