/*
 * Bit flags for the role of a data item; Source | Target gives 3, which has no named member.
 */
using System;
using System.Runtime.Serialization;

namespace Brivimex.Data
{
    [Flags]
    public enum DataItemTraitType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "source")]
        Source = 1,

        [EnumMember(Value = "target")]
        Target = 2
    }
}
