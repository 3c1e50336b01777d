/*
 * Pairs the arguments and response of one command, both registered under the same name. Each type
 * has a parameterless constructor and constructors that take one value or a sequence, which are
 * passed on to the base collection type.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using Common;
    using Dto;

    /// <summary>
    /// Deletes territories by id; the response returns the deleted territories' data.
    /// </summary>
    [Name("territories_delete")]
    public class TerritoriesDeleteArguments : EntityIDs<string>
    {
        public TerritoriesDeleteArguments()
        {
        }

        /// <summary>
        /// A single id deletes one territory.
        /// </summary>
        public TerritoriesDeleteArguments(string id)
            : base(id)
        {
        }

        public TerritoriesDeleteArguments(IEnumerable<string> ids)
            : base(ids)
        {
        }
    }

    [Name("territories_delete")]
    public class TerritoriesDeleteResponse : EntityItems<TerritoryDto>
    {
        public TerritoriesDeleteResponse()
        {
        }

        /// <summary>
        /// A single territory, for a reply that covers one deletion.
        /// </summary>
        public TerritoriesDeleteResponse(TerritoryDto territory)
            : base(territory)
        {
        }

        public TerritoriesDeleteResponse(IEnumerable<TerritoryDto> territories)
            : base(territories)
        {
        }
    }
}
