/*
 * Lists category types. Undefined is the zero default, and ACL, named "acl" on the wire, also
 * takes its title from CategoryTypeTitle.
 */
using System.Runtime.Serialization;
using Brivimex.AccessControl.Resources;

namespace Brivimex.AccessControl
{
    public enum CategoryType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        [EnumMember(Value = "acl")]
        [TitleLocalized(typeof(CategoryTypeTitle))]
        ACL = 1
    }
}
