/*
 * Event payload named operator_groups_deleted. It holds the full OperatorGroupDto records of the
 * removed groups rather than just their Ids, matching the delete response.
 */
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Events
{
    [Name("operator_groups_deleted")]
    public class OperatorGroupsDeletedEvent : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsDeletedEvent()
        { }

        public OperatorGroupsDeletedEvent(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsDeletedEvent(IEnumerable<OperatorGroupDto> items) : base(items)
        { }
    }
}
