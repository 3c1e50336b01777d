/*
 * Input shape for adding a schedule. Unlike the full DTO, its ID is not required and Enabled
 * defaults to true.
 */
namespace Brivimex.Service.Scheduler.Dto
{
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using Brivimex.Scheduler;

    [Name("periodic_schedule")]
    public class PeriodicScheduleAddDto
    {
        [JsonProperty(PropertyName = "id")] public string ID { get; set; }
        [JsonProperty(PropertyName = "title")] public string Title { get; set; }
        [JsonProperty(PropertyName = "description")] public string Description { get; set; }
        [JsonProperty(PropertyName = "categories")] public StringCollection Categories { get; set; }

        /// <summary>
        /// JsonRequired makes deserialization fail when "rule" is absent or null.
        /// </summary>
        [JsonProperty(PropertyName = "rule")]
        [JsonRequired]
        public RecurrenceRule Rule { get; set; }

        /// <summary>
        /// The initializer keeps Enabled true when JSON omits "enabled"; only an explicit false
        /// turns it off.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Data and CorrelationData are raw JSON tokens, so they accept any JSON shape.
        /// </summary>
        [JsonProperty(PropertyName = "data")] public JToken Data { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
