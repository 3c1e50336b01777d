/*
 * Arguments for auth_users_get_by_categories, selecting users by category; one category or a
 * sequence passes unchanged to the EntityCategories base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get_by_categories")]
    public class UsersGetByCategoriesArguments : EntityCategories
    {
        public UsersGetByCategoriesArguments() { }

        public UsersGetByCategoriesArguments(string category) : base(category) { }

        public UsersGetByCategoriesArguments(IEnumerable<string> categories) : base(categories) { }
    }
}
