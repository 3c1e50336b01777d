/*
 * Reply to $auth_groups_set, listing changes that GetChanges computes from current and old groups
 * keyed by Name; the parameterless constructor starts with an empty list rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("$auth_groups_set")]
    public class GroupsSetResponse : EntityModifications<Group>
    {
        public GroupsSetResponse()
        {
            Changes = new List<EntityModification<Group>>();
        }

        public GroupsSetResponse(IEnumerable<Group> current, IEnumerable<Group> old)
        {
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }
}
