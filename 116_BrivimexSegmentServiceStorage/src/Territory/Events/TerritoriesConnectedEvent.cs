/*
 * Event named territories_connected that carries AccessPointTerritoryDto items; unlike its sibling
 * events it has no single-item constructor, so callers must pass a sequence.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_connected")]
    public class TerritoriesConnectedEvent : EntityItems<AccessPointTerritoryDto>
    {
        public TerritoriesConnectedEvent() { }
        public TerritoriesConnectedEvent(IEnumerable<AccessPointTerritoryDto> items) : base(items) { }
    }
}
