/*
 * Event territory_access_points_detached: one or many TerritoryAccessPointsDetachDto items in
 * EntityItems, plus a single set of endpoint signatures shared by every territory item in the
 * event. The parameterless constructor leaves that set null.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Events
{
    [NameAttribute("territory_access_points_detached")]
    public class TerritoryAccessPointsDetachedEvent : EntityItems<TerritoryAccessPointsDetachDto>
    {
        [JsonProperty(PropertyName = "access_points_signatures")]
        public HashSet<EndpointSignature> AccessPointsSignatures { get; set; }

        public TerritoryAccessPointsDetachedEvent() : base() { }

        public TerritoryAccessPointsDetachedEvent(
            TerritoryAccessPointsDetachDto territory,
            HashSet<EndpointSignature> accessPointsSignatures
        ) : base(territory)
        {
            // Stores the caller's HashSet reference itself, so later changes to that set show up
            // in the event.
            AccessPointsSignatures = accessPointsSignatures;
        }

        public TerritoryAccessPointsDetachedEvent(
            IEnumerable<TerritoryAccessPointsDetachDto> territories,
            HashSet<EndpointSignature> accessPointsSignatures
        ) : base(territories)
        {
            AccessPointsSignatures = accessPointsSignatures;
        }
    }
}
