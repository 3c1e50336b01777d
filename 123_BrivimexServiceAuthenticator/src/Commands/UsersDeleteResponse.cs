/*
 * Reply to auth_users_delete, carrying User objects through EntityItems; constructors forward one
 * user or a sequence to the base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_delete")]
    public class UsersDeleteResponse : EntityItems<User>
    {
        public UsersDeleteResponse() { }

        public UsersDeleteResponse(User item) : base(item) { }

        public UsersDeleteResponse(IEnumerable<User> items) : base(items) { }
    }
}
