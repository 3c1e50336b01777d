/*
 * Reply to auth_users_list, carrying UserSummary items rather than full User objects, stored
 * through EntityItems.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_list")]
    public class UsersListResponse : EntityItems<UserSummary>
    {
        public UsersListResponse() { }

        public UsersListResponse(UserSummary item) : base(item) { }

        public UsersListResponse(IEnumerable<UserSummary> items) : base(items) { }
    }
}
