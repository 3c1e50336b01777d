/*
 * Request and response payloads for partial updates to operator groups. The arguments carry
 * OperatorGroupModifyDto items, whose fields are optional. The response is built from the records
 * after and before the change, and both sets go to GetChanges keyed on Id.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_modify")]
    public class OperatorGroupsModifyArguments : EntityItems<OperatorGroupModifyDto>
    {
        public OperatorGroupsModifyArguments()
        { }

        public OperatorGroupsModifyArguments(OperatorGroupModifyDto item) : base(item)
        { }

        public OperatorGroupsModifyArguments(IEnumerable<OperatorGroupModifyDto> items) : base(items)
        { }
    }

    [Name("operator_groups_modify")]
    public class OperatorGroupsModifyResponse : EntityModifications<OperatorGroupDto>
    {
        public OperatorGroupsModifyResponse()
        { }

        public OperatorGroupsModifyResponse(IEnumerable<OperatorGroupDto> current, IEnumerable<OperatorGroupDto> old)
        {
            // GetChanges pairs each current record with its old version by Id. ToList then stores
            // the result in Changes as a list.
            Changes = EntityModifications<OperatorGroupDto>.GetChanges(current, old, x => x.Id).ToList();
        }
    }

}
