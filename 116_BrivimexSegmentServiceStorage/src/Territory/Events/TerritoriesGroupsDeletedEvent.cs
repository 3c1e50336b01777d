/*
 * Event named territory_groups_deleted; it uses the same TerritoryGroupDto payload as the added
 * event, so only the class and its Name attribute tell the two apart.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territory_groups_deleted")]
    public class TerritoriesGroupsDeletedEvent : EntityItems<TerritoryGroupDto>
    {
        public TerritoriesGroupsDeletedEvent() { }
        public TerritoriesGroupsDeletedEvent(TerritoryGroupDto item) : base(item) { }
        public TerritoriesGroupsDeletedEvent(IEnumerable<TerritoryGroupDto> items) : base(items) { }
    }
}
