using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Doors
{
    /// <summary>
    /// One page of a door query. TotalRecords counts every match, not just this page. Doors stays
    /// empty when "Results" is absent, and OrderedBy arrives as a JsonElement because it is typed
    /// object.
    /// </summary>
    public record QueryDoorsResponse
    {
        /// <summary>
        /// Total number of matching doors (for pagination)
        /// </summary>
        [JsonPropertyName("TotalRecords")]
        public int TotalRecords { get; set; }

        /// <summary>
        /// List of doors in current paginated page (using "Results" per documentation)
        /// </summary>
        [JsonPropertyName("Results")]
        public List<QueryDoor> Doors { get; set; } = new List<QueryDoor>();

        /// <summary>
        /// Property name used for ordering
        /// </summary>
        [JsonPropertyName("OrderedBy")]
        public object OrderedBy { get; set; }
    }

}
