/*
 * Reply to auth_users_query, carrying the matched User objects through EntityItems; constructors
 * forward one user or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_query")]
    public class UsersQueryResponse : EntityItems<User>
    {
        public UsersQueryResponse() { }

        public UsersQueryResponse(User item) : base(item) { }

        public UsersQueryResponse(IEnumerable<User> items) : base(items) { }
    }
}
