/*
 * Territory kinds numbered 10 and 20; zero matches no member.
 */
using System.Runtime.Serialization;

namespace Brivimex.Territory;

public enum TerritoryType
{
    [EnumMember(Value = "territory")]
    Territory = 10,

    [EnumMember(Value = "territory_group")]
    TerritoryGroup = 20
}
