/*
 * Lists the ways to apply a production calendar. None is 0 and the default, and the Resources
 * qualifier keeps typeof from naming this enum of the same name.
 */
using System.Runtime.Serialization;

namespace Brivimex.Calendar
{
    public enum ProductionCalendarApplyType
    {
        [EnumMember(Value = "none")]
        [TitleLocalized(typeof(Resources.ProductionCalendarApplyType))]
        None = 0,

        [EnumMember(Value = "replace")]
        [TitleLocalized(typeof(Resources.ProductionCalendarApplyType))]
        Replace = 1
    }
}
