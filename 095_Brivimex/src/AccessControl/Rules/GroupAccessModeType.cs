/*
 * Lists two group access modes with their serialized strings. WithConfirm is 0 and so is the
 * default, and the Resources qualifier keeps typeof from resolving to this enum of the same name.
 */
using System.Runtime.Serialization;
using Brivimex.AccessControl.Resources;

namespace Brivimex.AccessControl.Rules
{
    public enum GroupAccessModeType
    {
        [EnumMember(Value = "with_confirm")]
        [TitleLocalized(typeof(Resources.GroupAccessModeType))]
        WithConfirm = 0,

        [EnumMember(Value = "with_escort")]
        [TitleLocalized(typeof(Resources.GroupAccessModeType))]
        WithEscort = 1
    }
}
