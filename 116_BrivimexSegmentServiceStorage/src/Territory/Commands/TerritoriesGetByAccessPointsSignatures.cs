/*
 * Request and response types for one command, both registered under the same name. The arguments
 * reuse the names base type to carry signatures, and the response holds territory DTOs. Each type
 * forwards a single value or a sequence to its base constructor.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using Common;
    using Dto;

    /// <summary>
    /// The names passed here are access point signatures, not titles.
    /// </summary>
    [Name("territories_get_by_access_points_signatures")]
    public class TerritoriesGetByAccessPointsSignaturesArguments :  EntityNames
    {
        public TerritoriesGetByAccessPointsSignaturesArguments()
        {
        }

        /// <summary>
        /// A single signature.
        /// </summary>
        public TerritoriesGetByAccessPointsSignaturesArguments(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Several signatures looked up in one request.
        /// </summary>
        public TerritoriesGetByAccessPointsSignaturesArguments(IEnumerable<string> names)
            : base(names)
        {
        }
    }

    /// <summary>
    /// Returns the territories that match the given signatures.
    /// </summary>
    [Name("territories_get_by_access_points_signatures")]
    public class TerritoriesGetByAccessPointsSignaturesResponse : EntityItems<TerritoryDto>
    {
        public TerritoriesGetByAccessPointsSignaturesResponse()
        {
        }

        /// <summary>
        /// A single territory, for a reply with one match.
        /// </summary>
        public TerritoriesGetByAccessPointsSignaturesResponse(TerritoryDto item)
            : base(item)
        {
        }

        public TerritoriesGetByAccessPointsSignaturesResponse(IEnumerable<TerritoryDto> items)
            : base(items)
        {
        }
    }
}
