using Brivimex.Segment.Service.Storage.AccessGroup.DtoQl;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Same filter type as the plain query, but the reply uses the Ql form of the group.
    /// </summary>
    [Name("access_groups_query_ql")]
    public class AccessGroupsQueryQlArguments : EntityQueryQl<Filters.AccessGroupFilter>
    { }

    [Name("access_groups_query_ql")]
    public class AccessGroupsQueryQlResponse : EntityPageItems<AccessGroupDtoQl>
    {
        public AccessGroupsQueryQlResponse()
        { }

        public AccessGroupsQueryQlResponse(AccessGroupDtoQl item) : base(item)
        { }

        public AccessGroupsQueryQlResponse(IEnumerable<AccessGroupDtoQl> items) : base(items)
        { }

        /// <summary>
        /// totalCount counts every match, while items hold only the page given by pagination.
        /// </summary>
        public AccessGroupsQueryQlResponse(IEnumerable<AccessGroupDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
