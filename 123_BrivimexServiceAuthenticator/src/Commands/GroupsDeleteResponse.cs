/*
 * Result of $auth_groups_delete, holding Group items through EntityItems; each constructor only
 * forwards one group or a sequence to the base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("$auth_groups_delete")]
    public class GroupsDeleteResponse : EntityItems<Group>
    {
        public GroupsDeleteResponse() { }

        public GroupsDeleteResponse(Group item) : base(item) { }

        public GroupsDeleteResponse(IEnumerable<Group> items) : base(items) { }
    }
}
