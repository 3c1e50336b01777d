/*
 * Arguments for auth_users_delete, naming the users to remove; one name or a sequence goes
 * straight to EntityNames.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_delete")]
    public class UsersDeleteArguments : EntityNames
    {
        public UsersDeleteArguments() { }

        public UsersDeleteArguments(string name) : base(name) { }

        public UsersDeleteArguments(IEnumerable<string> names) : base(names) { }
    }
}
