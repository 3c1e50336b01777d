/*
 * Arguments for auth_users_get, naming the users to fetch; constructors forward one name or
 * several to EntityNames.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get")]
    public class UsersGetArguments : EntityNames
    {
        public UsersGetArguments() { }

        public UsersGetArguments(string name) : base(name) { }

        public UsersGetArguments(IEnumerable<string> names) : base(names) { }
    }
}
