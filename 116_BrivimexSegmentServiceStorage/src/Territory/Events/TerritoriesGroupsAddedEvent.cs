/*
 * Event named territory_groups_added that carries TerritoryGroupDto items; the event name uses
 * territory_groups, while the class name says TerritoriesGroups.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territory_groups_added")]
    public class TerritoriesGroupsAddedEvent : EntityItems<TerritoryGroupDto>
    {
        public TerritoriesGroupsAddedEvent() { }
        public TerritoriesGroupsAddedEvent(TerritoryGroupDto item) : base(item) { }
        public TerritoriesGroupsAddedEvent(IEnumerable<TerritoryGroupDto> items) : base(items) { }
    }
}
