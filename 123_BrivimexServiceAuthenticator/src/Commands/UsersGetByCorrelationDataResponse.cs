/*
 * Reply to auth_users_get_by_correlation_data, carrying the User objects found through
 * EntityItems; constructors forward one user or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get_by_correlation_data")]
    public class UsersGetByCorrelationDataResponse : EntityItems<User>
    {
        public UsersGetByCorrelationDataResponse() { }

        public UsersGetByCorrelationDataResponse(User item) : base(item) { }

        public UsersGetByCorrelationDataResponse(IEnumerable<User> items) : base(items) { }
    }
}
