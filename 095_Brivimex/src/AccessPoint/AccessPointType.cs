/*
 * Lists the kinds of access point with their serialized strings. Undefined is 0, carries
 * UISchemaIgnore and has no title, while Door, Turnstile and Gateway carry localized titles.
 */
using System.Runtime.Serialization;
using Brivimex.UISchema.Attributes;

namespace Brivimex.AccessPoint
{
    public enum AccessPointType
    {
        [UISchemaIgnore]
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "door")]
        [TitleLocalized(typeof(Resources.AccessPointTypeTitle))]
        Door = 1,

        [EnumMember(Value = "turnstile")] 
        [TitleLocalized(typeof(Resources.AccessPointTypeTitle))]
        Turnstile = 2,

        [EnumMember(Value = "gateway")]
        [TitleLocalized(typeof(Resources.AccessPointTypeTitle))]
        Gateway = 3
    }
}
