/*
 * Request and response payloads for the territories_exclude_from_groups command. The request
 * carries TerritoriesExcludeDto entries, each a group id with territory ids. The response lists
 * TerritoryDigestWithGroupsDto changes, and their ParentGroups show group membership.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Linq;
    using Common;
    using Dto;

    [Name("territories_exclude_from_groups")]
    public class TerritoriesExcludeFromGroupsArguments : EntityItems<TerritoriesExcludeDto>
    {
        public TerritoriesExcludeFromGroupsArguments()
        {
        }

        public TerritoriesExcludeFromGroupsArguments(TerritoriesExcludeDto item)
            : base(item)
        {
        }

        public TerritoriesExcludeFromGroupsArguments(IEnumerable<TerritoriesExcludeDto> items)
            : base(items)
        {
        }
    }


    [Name("territories_exclude_from_groups")]
    public class TerritoriesExcludeFromGroupsResponse : EntityModifications<TerritoryDigestWithGroupsDto>
    {
#pragma warning disable S1186 // Methods should not be empty
        public TerritoriesExcludeFromGroupsResponse()
        {
        }
#pragma warning restore S1186 // Methods should not be empty
        /// <summary>
        /// Matches current and old digests by Id via GetChanges and copies the result into Changes.
        /// </summary>
        public TerritoriesExcludeFromGroupsResponse(
            IEnumerable<TerritoryDigestWithGroupsDto> current,
            IEnumerable<TerritoryDigestWithGroupsDto> old)
            => Changes = GetChanges(current, old, x => x.Id).ToList();
    }
}
