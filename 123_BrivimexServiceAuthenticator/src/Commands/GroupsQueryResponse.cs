/*
 * Reply to auth_groups_query, carrying the Group objects found, stored through EntityItems;
 * constructors forward one group or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_query")]
    public class GroupsQueryResponse : EntityItems<Group>
    {
        public GroupsQueryResponse() { }

        public GroupsQueryResponse(Group item) : base(item) { }

        public GroupsQueryResponse(IEnumerable<Group> items) : base(items) { }
    }
}
