/*
 * Event named territories_merged that records TerritoryDto changes and the set of access point
 * signatures to connect.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_merged")]
    public class TerritoriesMergedEvent : EntityModifications<TerritoryDto>
    {
        public TerritoriesMergedEvent() { }

        public TerritoriesMergedEvent(
            IEnumerable<TerritoryDto> current,
            IEnumerable<TerritoryDto> old,
            HashSet<string> accessPointsSignaturesToConnect)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
            // Stores the caller's set as given, so passing null replaces the default empty set
            // with null.
            AccessPointsSignaturesToConnect = accessPointsSignaturesToConnect;
        }

        /// <summary>
        /// The initializer gives an empty set, so an event built with the parameterless constructor
        /// has a non-null collection.
        /// </summary>
        [JsonProperty(PropertyName = "access_points_signatures_to_connect")]
        public HashSet<string> AccessPointsSignaturesToConnect { get; set; } = new HashSet<string>();
    }
}
