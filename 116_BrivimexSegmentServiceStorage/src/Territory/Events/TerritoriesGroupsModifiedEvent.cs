/*
 * Event named territory_groups_modified that records changes between old and current
 * TerritoryGroupDto items.
 */
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territory_groups_modified")]
    public class TerritoriesGroupsModifiedEvent : EntityModifications<TerritoryGroupDto>
    {
        public TerritoriesGroupsModifiedEvent() { }

        public TerritoriesGroupsModifiedEvent(
            IEnumerable<TerritoryGroupDto> current,
            IEnumerable<TerritoryGroupDto> old)
        {
            // Matches current groups to old groups by Id through GetChanges; the base helper, not
            // this constructor, decides how a group found in only one sequence is treated.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
