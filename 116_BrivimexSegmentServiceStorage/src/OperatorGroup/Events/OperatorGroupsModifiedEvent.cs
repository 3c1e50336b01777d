/*
 * Event payload named operator_groups_modified, built the same way as the modify response. Current
 * and old records are paired by Id through GetChanges, and the result is stored as a list in
 * Changes.
 */
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Events
{
    [Name("operator_groups_modified")]
    public class OperatorGroupsModifiedEvent : EntityModifications<OperatorGroupDto>
    {
        public OperatorGroupsModifiedEvent()
        { }

        public OperatorGroupsModifiedEvent(IEnumerable<OperatorGroupDto> current, IEnumerable<OperatorGroupDto> old)
        {
            Changes = EntityModifications<OperatorGroupDto>.GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
