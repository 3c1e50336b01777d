/*
 * Event named territories_added that carries TerritoryDto items; every constructor passes the
 * single item or the sequence unchanged to the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_added")]
    public class TerritoriesAddedEvent : EntityItems<TerritoryDto>
    {
        public TerritoriesAddedEvent() { }
        public TerritoriesAddedEvent(TerritoryDto item) : base(item) { }
        public TerritoriesAddedEvent(IEnumerable<TerritoryDto> items) : base(items) { }
    }
}
