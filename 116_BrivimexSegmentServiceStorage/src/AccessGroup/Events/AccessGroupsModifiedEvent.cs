/*
 * Payload of the access_groups_modified event, holding the changes between current and old access
 * group DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Events
{
    [Name("access_groups_modified")]
    public class AccessGroupsModifiedEvent : EntityModifications<AccessGroupDto>
    {
        public AccessGroupsModifiedEvent()
        {

        }

        public AccessGroupsModifiedEvent(IEnumerable<AccessGroupDto> current, IEnumerable<AccessGroupDto> old)
        {
            // Current and old entries are paired by Id, and the changes are stored as a
            // materialized list.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
