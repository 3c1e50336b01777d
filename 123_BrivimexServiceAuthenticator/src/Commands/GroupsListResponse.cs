/*
 * Reply to auth_groups_list, which carries GroupSummary items rather than full Group objects, held
 * through the EntityItems base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_list")]
    public class GroupsListResponse : EntityItems<GroupSummary>
    {
        public GroupsListResponse() { }

        public GroupsListResponse(GroupSummary item) : base(item) { }

        public GroupsListResponse(IEnumerable<GroupSummary> items) : base(items) { }
    }
}
