using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Fetch by ids; accepts a single id or a sequence of ids.
    /// </summary>
    [Name("access_groups_get")]
    public class AccessGroupsGetArguments : EntityIDs<string>
    {
        public AccessGroupsGetArguments()
        { }

        public AccessGroupsGetArguments(string id) : base(id)
        {
        }

        public AccessGroupsGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    /// <summary>
    /// Reply in full AccessGroupDto form, sharing the command name of its request.
    /// </summary>
    [Name("access_groups_get")]
    public class AccessGroupsGetResponse : EntityItems<Dto.AccessGroupDto>
    {
        public AccessGroupsGetResponse()
        { }

        public AccessGroupsGetResponse(Dto.AccessGroupDto item) : base(item)
        { }

        public AccessGroupsGetResponse(IEnumerable<Dto.AccessGroupDto> items) : base(items)
        { }
    }
}
