using System.Runtime.Serialization;

namespace Brivimex.Validation;

/// <summary>
/// Validation severity levels with lowercase wire names; Undefined is 0, then Error 1, Warning 2,
/// Info 3.
/// </summary>
public enum SeverityType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "error")]
    Error = 1,

    [EnumMember(Value = "warning")]
    Warning = 2,

    [EnumMember(Value = "info")]
    Info = 3
}
