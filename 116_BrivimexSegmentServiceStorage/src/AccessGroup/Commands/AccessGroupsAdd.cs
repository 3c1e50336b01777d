using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Add and its reply share one command name, which pairs the request with the reply.
    /// </summary>
    [Name("access_groups_add")]
    public class AccessGroupsAddArguments : EntityItems<AccessGroupAddDto>
    {
        public AccessGroupsAddArguments()
        { }

        public AccessGroupsAddArguments(AccessGroupAddDto item) : base(item)
        { }

        public AccessGroupsAddArguments(IEnumerable<AccessGroupAddDto> items) : base(items)
        { }
    }

    /// <summary>
    /// Returns the stored groups in full form, including their ids.
    /// </summary>
    [Name("access_groups_add")]
    public class AccessGroupsAddResponse : EntityItems<Dto.AccessGroupDto>
    {
        public AccessGroupsAddResponse()
        { }

        public AccessGroupsAddResponse(Dto.AccessGroupDto item) : base(item)
        { }

        public AccessGroupsAddResponse(IEnumerable<Dto.AccessGroupDto> items) : base(items)
        { }
    }
}
