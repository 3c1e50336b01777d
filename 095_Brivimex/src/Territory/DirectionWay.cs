/*
 * Passage direction; Entry is zero, so default values serialize as "entry".
 */
using System.Runtime.Serialization;

namespace Brivimex.Territory;

public enum DirectionWay
{
    [EnumMember(Value = "entry")]
    Entry = 0,

    [EnumMember(Value = "exit")]
    Exit = 1
}
