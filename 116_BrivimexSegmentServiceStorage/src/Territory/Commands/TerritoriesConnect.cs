/*
 * Request and response payloads for the territories_connect command. The request names two
 * territories and the access point ids linking them. The response reports territory changes by
 * comparing current and old states, and can carry a message.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Common;
    using Dto;
    using Newtonsoft.Json;

    [Name("territories_connect")]
    public class TerritoriesConnectArguments
    {
        [JsonProperty(PropertyName = "first_territory_id", Required = Required.Always)]
        public string FirstTerritoryId { get; set; }

        [JsonProperty(PropertyName = "second_territory_id", Required = Required.Always)]
        public string SecondTerritoryId { get; set; }

        /// <summary>
        /// Required.Always makes Json.NET reject input where this list is missing or null; the
        /// initializer gives objects built in code an empty list instead of null.
        /// </summary>
        [JsonProperty(PropertyName = "access_points_ids", Required = Required.Always)]
        public List<string> AccessPointsIds { get; set; } = new List<string>();
    }

    [Name("territories_connect")]
    public class TerritoriesConnectResponse
        : EntityModifications<TerritoryDto>
    {
        public TerritoriesConnectResponse()
        {
        }

        /// <summary>
        /// Pairs current and old territories by Id through GetChanges and stores the result as a
        /// list in Changes.
        /// </summary>
        public TerritoriesConnectResponse(
            IEnumerable<TerritoryDto> current,
            IEnumerable<TerritoryDto> old)
            => Changes = GetChanges(current, old, x => x.Id).ToList();

        public TerritoriesConnectResponse(
            IEnumerable<TerritoryDto> current,
            IEnumerable<TerritoryDto> old,
            string message)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
            Message = message;
        }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }
}
