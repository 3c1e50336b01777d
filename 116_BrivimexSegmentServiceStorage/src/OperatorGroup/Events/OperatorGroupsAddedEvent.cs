/*
 * Event payload named operator_groups_added. It carries full OperatorGroupDto records, the same
 * element type as the add command's response.
 */
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Events
{
    [Name("operator_groups_added")]
    public class OperatorGroupsAddedEvent : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsAddedEvent()
        { }

        public OperatorGroupsAddedEvent(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsAddedEvent(IEnumerable<OperatorGroupDto> items) : base(items)
        { }
    }
}
