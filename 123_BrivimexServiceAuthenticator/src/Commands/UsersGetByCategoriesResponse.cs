/*
 * Reply to auth_users_get_by_categories, holding the matching User objects in EntityItems, built
 * from one user or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get_by_categories")]
    public class UsersGetByCategoriesResponse : EntityItems<User>
    {
        public UsersGetByCategoriesResponse() { }

        public UsersGetByCategoriesResponse(User item) : base(item) { }

        public UsersGetByCategoriesResponse(IEnumerable<User> items) : base(items) { }
    }
}
