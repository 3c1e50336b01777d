/*
 * Reply to auth_users_get, returning full User objects through EntityItems, from one user or a
 * sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get")]
    public class UsersGetResponse : EntityItems<User>
    {
        public UsersGetResponse() { }

        public UsersGetResponse(User item) : base(item) { }

        public UsersGetResponse(IEnumerable<User> items) : base(items) { }
    }
}
