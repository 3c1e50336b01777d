using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Takes territory ids, not group ids, although the base type is the same
    /// EntityIDs&lt;string&gt;.
    /// </summary>
    [Name("access_groups_get_by_territories_ids")]
    public class AccessGroupsGetByTerritoriesIdsArguments : EntityIDs<string>
    {
        public AccessGroupsGetByTerritoriesIdsArguments()
        { }

        public AccessGroupsGetByTerritoriesIdsArguments(string id) : base(id)
        {
        }

        public AccessGroupsGetByTerritoriesIdsArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    /// <summary>
    /// Reply is a flat list of full groups with no paging data, unlike the list and query replies.
    /// </summary>
    [Name("access_groups_get_by_territories_ids")]
    public class AccessGroupsGetByTerritoriesIdsResponse : EntityItems<Dto.AccessGroupDto>
    {
        public AccessGroupsGetByTerritoriesIdsResponse()
        { }

        public AccessGroupsGetByTerritoriesIdsResponse(Dto.AccessGroupDto item) : base(item)
        { }

        public AccessGroupsGetByTerritoriesIdsResponse(IEnumerable<Dto.AccessGroupDto> items) : base(items)
        { }
    }
}
