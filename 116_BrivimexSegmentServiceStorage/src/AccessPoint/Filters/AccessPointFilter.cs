/*
 * Filter behind the access_points_query and access_points_query_ql commands. It extends BaseFilter
 * with one set-valued criterion per access point property plus a registration time interval. Every
 * criterion is optional in the JSON and takes its caption from the AccessPointFilterTitle
 * resource. The UIControl attributes vary per member, and ids, endpoints, device_endpoints and
 * names carry none.
 */
using Newtonsoft.Json;
using Brivimex.AccessPoint;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.AccessPoint.Filters.Resources;
using Brivimex.UISchema;
using Brivimex.UISchema.Attributes;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Filters
{
    public class AccessPointFilter : BaseFilter
    {
        /// <summary>
        /// String sets use the default ordinal, case-sensitive comparer, so ids that differ only in
        /// letter case count as distinct.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> Ids { get; set; }

        /// <summary>
        /// Endpoint sets rely on EndpointSignature equality to drop duplicates.
        /// </summary>
        [JsonProperty(PropertyName = "endpoints")]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<EndpointSignature> Endpoints { get; set; }

        [JsonProperty(PropertyName = "device_endpoints")]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<EndpointSignature> DeviceEndpoints { get; set; }

        [JsonProperty(PropertyName = "names")]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> Names { get; set; }

        [JsonProperty(PropertyName = "titles")]
        [UIControlStringArray]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [JsonProperty(PropertyName = "descriptions")]
        [UIControlStringArray]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        [JsonProperty(PropertyName = "node_names")]
        [UIControlNodes]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> NodeNames { get; set; }

        [JsonProperty(PropertyName = "types")]
        [UIControlCatalog]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<AccessPointType> Types { get; set; }

        [JsonProperty(PropertyName = "categories")]
        [UIControlCatalog]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public HashSet<string> Categories { get; set; }

        /// <summary>
        /// An interval object, the only criterion that is not a set; it stays null when
        /// registered_at_interval is absent.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at_interval")]
        [UIControlRangeDateTime]
        [TitleLocalized(typeof(AccessPointFilterTitle))]
        public NodaTime.DateTimeOffsetComplexInterval RegisteredAtInterval { get; set; }
    }
}
