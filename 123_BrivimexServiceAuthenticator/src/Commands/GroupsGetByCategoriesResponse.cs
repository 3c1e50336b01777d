/*
 * Reply to auth_groups_get_by_categories, carrying the matching Group objects in EntityItems; the
 * constructors accept one group or a sequence and forward it.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_get_by_categories")]
    public class GroupsGetByCategoriesResponse : EntityItems<Group>
    {
        public GroupsGetByCategoriesResponse() { }

        public GroupsGetByCategoriesResponse(Group item) : base(item) { }

        public GroupsGetByCategoriesResponse(IEnumerable<Group> items) : base(items) { }
    }
}
