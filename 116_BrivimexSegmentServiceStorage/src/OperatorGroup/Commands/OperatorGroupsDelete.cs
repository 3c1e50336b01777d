/*
 * Request and response payloads for deleting operator groups by Id. The arguments hold string Ids
 * through EntityIDs<string>, while the response holds full OperatorGroupDto records rather than
 * just Ids.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_delete")]
    public class OperatorGroupsDeleteArguments : EntityIDs<string>
    {
        public OperatorGroupsDeleteArguments()
        { }

        public OperatorGroupsDeleteArguments(string id) : base(id)
        { }

        public OperatorGroupsDeleteArguments(IEnumerable<string> ids) : base(ids)
        { }
    }

    /// <summary>
    /// Both classes carry the name operator_groups_delete, so the same string labels the request
    /// and its reply.
    /// </summary>
    [Name("operator_groups_delete")]
    public class OperatorGroupsDeleteResponse : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsDeleteResponse()
        { }

        public OperatorGroupsDeleteResponse(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsDeleteResponse(IEnumerable<OperatorGroupDto> items) : base(items)
        { }

    }
}
