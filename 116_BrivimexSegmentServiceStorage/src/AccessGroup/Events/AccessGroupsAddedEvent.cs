/*
 * Payload of the access_groups_added event: a collection of added access group DTOs. It can be
 * built empty, from one item or from many, and EntityItems holds the items.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Events
{
    [Name("access_groups_added")]
    public class AccessGroupsAddedEvent : EntityItems<AccessGroupDto>
    {
        public AccessGroupsAddedEvent()
        {
        }

        public AccessGroupsAddedEvent(AccessGroupDto item) : base(item)
        {
        }

        public AccessGroupsAddedEvent(IEnumerable<AccessGroupDto> items) : base(items)
        {
        }
    }
}
