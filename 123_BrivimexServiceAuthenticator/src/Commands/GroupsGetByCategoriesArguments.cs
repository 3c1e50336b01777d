/*
 * Arguments for auth_groups_get_by_categories, selecting groups by category; a single category or
 * a sequence is passed unchanged to the EntityCategories base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_get_by_categories")]
    public class GroupsGetByCategoriesArguments : EntityCategories
    {
        public GroupsGetByCategoriesArguments() { }

        public GroupsGetByCategoriesArguments(string category) : base(category) { }

        public GroupsGetByCategoriesArguments(IEnumerable<string> categories) : base(categories) { }
    }
}
