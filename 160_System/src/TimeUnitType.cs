/*
 * Time units from second to year, with 0 for undefined. The EnumMember values give the lowercase
 * names that DataContract serializers and Newtonsoft's StringEnumConverter write in place of
 * member names.
 */
using System.Runtime.Serialization;

namespace System
{
    public enum TimeUnitType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "second")]
        Second = 1,

        [EnumMember(Value = "minute")]
        Minute = 2,

        [EnumMember(Value = "hour")]
        Hour = 3,

        [EnumMember(Value = "day")]
        Day = 4,

        [EnumMember(Value = "week")]
        Week = 5,

        [EnumMember(Value = "month")]
        Month = 6,

        [EnumMember(Value = "year")]
        Year = 7
    }
}
