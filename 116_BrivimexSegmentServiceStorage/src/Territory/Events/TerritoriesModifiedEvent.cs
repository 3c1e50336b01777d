/*
 * Event named territories_modified; the constructor matches current and old territories by Id
 * through GetChanges and stores the changes as a list.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_modified")]
    public class TerritoriesModifiedEvent : EntityModifications<TerritoryDto>
    {
        public TerritoriesModifiedEvent() { }

        public TerritoriesModifiedEvent(
            IEnumerable<TerritoryDto> current,
            IEnumerable<TerritoryDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
