namespace Brivimex.Segment.Service.Storage.Territory.Events
{
    using global::System.Collections.Generic;
    using Dto;
    using Newtonsoft.Json;

    /// <summary>
    /// Event raised for territories that are orphaned; the items carry the territory data and the
    /// signature set is optional.
    /// </summary>
    [Name("territories_set_orphaned")]
    public class TerritoriesSetOrphanedEvent : EntityItems<TerritoryDto>
    {
        /// <summary>
        ///     Ctor.
        /// </summary>
        public TerritoriesSetOrphanedEvent()
        {
        }

        /// <summary>
        ///     Ctor.
        /// </summary>
        /// <param name="item">Item to orphan.</param>
        public TerritoriesSetOrphanedEvent(TerritoryDto item)
            : base(item)
        {
        }

        /// <summary>
        ///     Ctor.
        /// </summary>
        /// <param name="items">Items to orphan.</param>
        public TerritoriesSetOrphanedEvent(IEnumerable<TerritoryDto> items)
            : base(items)
        {
        }

        /// <summary>
        ///     Ctor.
        /// </summary>
        /// <param name="items">Items to orphan.</param>
        /// <param name="signatures">Signatures of the access points.</param>
        public TerritoriesSetOrphanedEvent(IEnumerable<TerritoryDto> items, HashSet<EndpointSignature> signatures)
            : base(items)
        {
            // The set is stored as given, so a null argument leaves the property null and it
            // serializes as null.
            AccessPointsSignatures = signatures;
        }

        /// <summary>
        /// Only the four-argument constructor fills this, so events built with the other
        /// constructors carry no signatures.
        /// </summary>
        [JsonProperty(PropertyName = "access_points_signatures")]
        public HashSet<EndpointSignature> AccessPointsSignatures { get; set; }
    }
}
