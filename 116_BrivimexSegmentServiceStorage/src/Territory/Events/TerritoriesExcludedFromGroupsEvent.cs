/*
 * Event named territories_excluded_from_groups that records changes between old and current
 * TerritoryDigestWithGroupsDto items.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_excluded_from_groups")]
    public class TerritoriesExcludedFromGroupsEvent : EntityModifications<TerritoryDigestWithGroupsDto>
    {
        public TerritoriesExcludedFromGroupsEvent() { }

        public TerritoriesExcludedFromGroupsEvent(
            IEnumerable<TerritoryDigestWithGroupsDto> current,
            IEnumerable<TerritoryDigestWithGroupsDto> old)
        {
            // GetChanges in the base class matches current and old digests by Id, and ToList
            // copies the result into a list stored in Changes.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
