/*
 * Reply to auth_groups_get, returning full Group objects through EntityItems, with constructors
 * that forward one group or several.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_get")]
    public class GroupsGetResponse : EntityItems<Group>
    {
        public GroupsGetResponse() { }

        public GroupsGetResponse(Group item) : base(item) { }

        public GroupsGetResponse(IEnumerable<Group> items) : base(items) { }
    }
}
