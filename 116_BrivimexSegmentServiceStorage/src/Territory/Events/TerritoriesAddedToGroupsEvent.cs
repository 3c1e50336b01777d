/*
 * Event named territories_added_to_groups that carries TerritoryGroupWithChildrenDto items; each
 * constructor passes nothing, one item or a sequence straight to the EntityItems base constructor.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_added_to_groups")]
    public class TerritoriesAddedToGroupsEvent : EntityItems<TerritoryGroupWithChildrenDto>
    {
        public TerritoriesAddedToGroupsEvent() { }
        public TerritoriesAddedToGroupsEvent(TerritoryGroupWithChildrenDto item) : base(item) { }
        public TerritoriesAddedToGroupsEvent(IEnumerable<TerritoryGroupWithChildrenDto> items) : base(items) { }
    }
}
