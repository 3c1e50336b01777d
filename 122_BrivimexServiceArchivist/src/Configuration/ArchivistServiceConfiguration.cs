/*
 * Service settings read from JSON: a required set of endpoint addresses to subscribe to, a
 * database size quota that defaults to zero, and a drop count that defaults to 1000.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archivist.Configuration
{
    public class ArchivistServiceConfiguration
    {
        [JsonProperty(PropertyName = "subscriptions")]
        [JsonRequired]
        public HashSet<EndpointAddress> Subscriptions { get; set; }

        [JsonProperty(PropertyName = "database_size_quota")]
        public int DatabaseSizeQuota { get; set; } = default;

        /// <summary>
        /// Bound to the JSON key records_overflow_drop_count, not to the property name.
        /// </summary>
        [JsonProperty(PropertyName = "records_overflow_drop_count")]
        public int RecordsDropCount { get; set; } = 1_000;
    }
}
