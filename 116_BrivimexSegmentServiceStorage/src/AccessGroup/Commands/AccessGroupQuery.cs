using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Filtered, paged query that returns full group records.
    /// </summary>
    [Name("access_groups_query")]
    public class AccessGroupsQueryArguments : EntityQuery<Filters.AccessGroupFilter>
    { }

    [Name("access_groups_query")]
    public class AccessGroupsQueryResponse : EntityPageItems<AccessGroup.Dto.AccessGroupDto>
    {
        public AccessGroupsQueryResponse()
        { }

        public AccessGroupsQueryResponse(AccessGroup.Dto.AccessGroupDto item) : base(item)
        { }

        public AccessGroupsQueryResponse(IEnumerable<AccessGroup.Dto.AccessGroupDto> items) : base(items)
        { }

        /// <summary>
        /// totalCount counts every match, while items hold one page of them.
        /// </summary>
        public AccessGroupsQueryResponse(IEnumerable<AccessGroup.Dto.AccessGroupDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
