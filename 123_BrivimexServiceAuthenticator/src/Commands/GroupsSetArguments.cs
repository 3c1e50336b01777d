/*
 * Arguments for $auth_groups_set, carrying the Group objects to write, passed as one item or a
 * sequence to EntityItems.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("$auth_groups_set")]
    public class GroupsSetArguments : EntityItems<Group>
    {
        public GroupsSetArguments() { }

        public GroupsSetArguments(Group item) : base(item) { }

        public GroupsSetArguments(IEnumerable<Group> items) : base(items) { }
    }
}
