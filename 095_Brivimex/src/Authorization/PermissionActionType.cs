/*
 * Lists the action levels a permission can grant, from None (0) to Full (3). The enum is not
 * [Flags], yet Read | Write gives 1 | 2 = 3, the value of Full.
 */
using System.Runtime.Serialization;
using FluentValidation;
using Brivimex.Authorization.Resources;

namespace Brivimex.Authorization
{
    public enum PermissionActionType
    {
        [EnumMember(Value = "none")]
        [TitleLocalized(typeof(PermissionActionTypeTitle))]
        None = 0,
        [EnumMember(Value = "read")]
        [TitleLocalized(typeof(PermissionActionTypeTitle))]
        Read = 1,
        [EnumMember(Value = "write")]
        [TitleLocalized(typeof(PermissionActionTypeTitle))]
        Write = 2,
        [EnumMember(Value = "full")]
        [TitleLocalized(typeof(PermissionActionTypeTitle))]
        Full = 3
    }
}
