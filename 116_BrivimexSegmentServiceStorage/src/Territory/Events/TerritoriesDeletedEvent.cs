/*
 * Event named territories_deleted that carries TerritoryDto items and can also carry a set of
 * access point signatures, serialized under access_points_signatures.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    [Name("territories_deleted")]
    public class TerritoriesDeletedEvent : EntityItems<TerritoryDto>
    {
        public TerritoriesDeletedEvent() { }

        public TerritoriesDeletedEvent(TerritoryDto item) : base(item) { }

        public TerritoriesDeletedEvent(IEnumerable<TerritoryDto> items) : base(items) { }

        /// <summary>
        /// Only this constructor fills AccessPointsSignatures; the property has no initializer, so
        /// the other three constructors leave it null.
        /// </summary>
        public TerritoriesDeletedEvent(
            IEnumerable<TerritoryDto> items,
            HashSet<string> signatures) : base(items)
        {
            AccessPointsSignatures = signatures;
        }

        [JsonProperty(PropertyName = "access_points_signatures")]
        public HashSet<string> AccessPointsSignatures { get; set; }
    }
}
