/*
 * Request and response payloads for fetching operator groups by Id. The arguments hold one or more
 * string Ids, and the response returns full OperatorGroupDto records.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    /// <summary>
    /// Has the same Id-list shape as the delete arguments, so only the name attribute tells the two
    /// commands apart.
    /// </summary>
    [Name("operator_groups_get")]
    public class OperatorGroupsGetArguments : EntityIDs<string>
    {
        public OperatorGroupsGetArguments()
        { }

        public OperatorGroupsGetArguments(string id) : base(id)
        { }

        public OperatorGroupsGetArguments(IEnumerable<string> ids) : base(ids)
        { }
    }

    [Name("operator_groups_get")]
    public class OperatorGroupsGetResponse : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsGetResponse()
        { }

        public OperatorGroupsGetResponse(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsGetResponse(IEnumerable<OperatorGroupDto> items) : base(items)
        { }
    }
}
