/*
 * Payload of the access_groups_deleted event: a collection of deleted access group DTOs. It can be
 * built empty, from one item or from a sequence, and EntityItems stores them.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Events
{
    [Name("access_groups_deleted")]
    public class AccessGroupsDeletedEvent : EntityItems<AccessGroupDto>
    {
        public AccessGroupsDeletedEvent()
        {
        }

        public AccessGroupsDeletedEvent(AccessGroupDto item) : base(item)
        {
        }

        public AccessGroupsDeletedEvent(IEnumerable<AccessGroupDto> items) : base(items)
        {
        }
    }
}
