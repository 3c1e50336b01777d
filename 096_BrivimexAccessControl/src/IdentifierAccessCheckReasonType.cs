/*
 * Lists reasons an identifier access check can give. Flags and uint storage let one value combine
 * several reasons bitwise.
 */
using System;
using System.Runtime.Serialization;

namespace Brivimex.AccessControl
{
    /// <summary>
    /// Each reason takes its own bit, so reasons combine with OR. For example, Schedule |
    /// Antipassback is 8 | 16 = 24, and HasFlag(Schedule) on 24 is true. None, at zero, holds no
    /// bits set.
    /// </summary>
    [Flags]
    public enum IdentifierAccessCheckReasonType
        : uint
    {
        [EnumMember(Value = "none")]
        None = 0U,

        [EnumMember(Value = "identifier_unknown")]
        IdentifierUnknown = 1U << 0,

        [EnumMember(Value = "identifier_block")]
        IdentifierBlock = 1U << 1,

        [EnumMember(Value = "identifier_validity")]
        IdentifierValidity = 1U << 2,

        [EnumMember(Value = "schedule")]
        Schedule = 1U << 3,

        [EnumMember(Value = "antipassback")]
        Antipassback = 1U << 4,

        [EnumMember(Value = "passage_limit")]
        PassageLimit = 1U << 5,

        [EnumMember(Value = "presence_minimum")]
        PresenceMinimum = 1U << 6,

        [EnumMember(Value = "presence_maximum")]
        PresenceMaximum = 1U << 7
    }
}
