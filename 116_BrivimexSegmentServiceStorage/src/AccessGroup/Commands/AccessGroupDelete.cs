using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Delete by group ids; the reply holds full records rather than just ids.
    /// </summary>
    [Name("access_groups_delete")]
    public class AccessGroupsDeleteArguments : EntityIDs<string>
    {
        public AccessGroupsDeleteArguments()
        { }

        public AccessGroupsDeleteArguments(string id) : base(id)
        {
        }

        public AccessGroupsDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    /// <summary>
    /// Returns AccessGroupDto items, so the reply carries group data and not only ids.
    /// </summary>
    [Name("access_groups_delete")]
    public class AccessGroupsDeleteResponse : EntityItems<Dto.AccessGroupDto>
    {
        public AccessGroupsDeleteResponse()
        { }

        public AccessGroupsDeleteResponse(Dto.AccessGroupDto item) : base(item)
        { }

        public AccessGroupsDeleteResponse(IEnumerable<Dto.AccessGroupDto> items) : base(items)
        { }
    }
}
