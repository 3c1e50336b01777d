/*
 * Arguments for auth_users_set, carrying the User objects to write, as one item or a sequence
 * passed to EntityItems.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_set")]
    public class UsersSetArguments : EntityItems<User>
    {
        public UsersSetArguments() { }

        public UsersSetArguments(User item) : base(item) { }

        public UsersSetArguments(IEnumerable<User> items) : base(items) { }
    }
}
