/*
 * Lists group access modes. EnumMember gives each its wire name, such as "with_confirm" for
 * WithConfirm, and Single is the zero default.
 */
using System;
using System.Runtime.Serialization;
using Brivimex.AccessControl;

namespace Brivimex.AccessControl.Abstractions
{
    public enum GroupAccessModeType
    {
        [EnumMember(Value = "single")]
        Single = 0,
        [EnumMember(Value = "with_accompaniment")]
        WithAccompaniment = 1,
        [EnumMember(Value = "with_confirm")]
        WithConfirm = 2
    }
}
