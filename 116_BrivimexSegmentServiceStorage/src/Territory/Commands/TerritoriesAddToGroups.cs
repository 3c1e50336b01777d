/*
 * Request and response payloads for the territories_add_to_groups command; both classes carry the
 * same Name value and keep their items through EntityItems. The request holds
 * TerritoriesAddToGroupDto entries, each a group id with a list of ids, and the response holds
 * TerritoryGroupWithChildrenDto entries, which are groups listed with their territories.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using Dto;

    [Name("territories_add_to_groups")]
    public class TerritoriesAddToGroupsArguments : EntityItems<TerritoriesAddToGroupDto>
    {
        /// <summary>
        /// Parameterless constructor lets a JSON deserializer create the object before filling it.
        /// </summary>
        public TerritoriesAddToGroupsArguments()
        {
        }

        public TerritoriesAddToGroupsArguments(TerritoriesAddToGroupDto item)
            : base(item)
        {
        }

        public TerritoriesAddToGroupsArguments(IEnumerable<TerritoriesAddToGroupDto> items)
            : base(items)
        {
        }
    }

    [Name("territories_add_to_groups")]
    public class TerritoriesAddToGroupsResponse :
        EntityItems<TerritoryGroupWithChildrenDto>
    {
        public TerritoriesAddToGroupsResponse()
        {
        }

        public TerritoriesAddToGroupsResponse(TerritoryGroupWithChildrenDto item)
            : base(item)
        {
        }

        public TerritoriesAddToGroupsResponse(IEnumerable<TerritoryGroupWithChildrenDto> items)
            : base(items)
        {
        }
    }
}
