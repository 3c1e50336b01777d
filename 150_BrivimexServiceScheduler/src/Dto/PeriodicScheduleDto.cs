/*
 * Full schedule shape returned by get, query, add, delete and modify, and carried by the added,
 * deleted and modified events. Both ID and rule are required.
 */
namespace Brivimex.Service.Scheduler.Dto
{
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using Brivimex.Scheduler;

    [Name("periodic_schedule")]
    public class PeriodicScheduleDto
    {
        [JsonRequired]
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "title")] public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public StringCollection Categories { get; set; }

        [JsonRequired]
        [JsonProperty(PropertyName = "rule")]
        public RecurrenceRule Rule { get; set; }

        /// <summary>
        /// With no initializer, a missing "enabled" deserializes as false, unlike in the add DTO,
        /// where it defaults to true.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Data and correlation data are raw JSON tokens, so they pass through without a fixed
        /// schema.
        /// </summary>
        [JsonProperty(PropertyName = "data")] public JToken Data { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
