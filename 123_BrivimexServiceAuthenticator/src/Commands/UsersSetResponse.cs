/*
 * Reply to auth_users_set, listing changes from GetChanges with users keyed by Name; the
 * parameterless constructor sets an empty change list, not null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_set")]
    public class UsersSetResponse : EntityModifications<User>
    {
        public UsersSetResponse()
        {
            Changes = new List<EntityModification<User>>();
        }

        public UsersSetResponse(IEnumerable<User> current, IEnumerable<User> old)
        {
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }
}
