/*
 * Maps node kinds to prs-next-prefixed wire strings; Undefined is zero, the default for an unset
 * field.
 */
using System.Runtime.Serialization;

namespace Brivimex.Hive;

public enum NodeType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "prs-next-development")]
    Development = 1,

    [EnumMember(Value = "prs-next-server")]
    Server = 2,

    [EnumMember(Value = "prs-next-satellite")]
    Satellite = 3,

    [EnumMember(Value = "prs-next-controller")]
    Controller = 4
}
