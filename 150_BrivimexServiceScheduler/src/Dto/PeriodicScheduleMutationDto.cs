/*
 * Partial-update shape for schedules_modify. ID is required and names the target schedule, while
 * every other property is wrapped in OptionalValue, unlike the plain types of the add and full
 * DTOs.
 */
namespace Brivimex.Service.Scheduler.Dto
{
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using Brivimex.Scheduler;

    [Name("periodic_schedule")]
    public class PeriodicScheduleMutationDto
    {
        [JsonRequired]
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "title")] public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public OptionalValue<StringCollection> Categories { get; set; }

        /// <summary>
        /// Rule is not JsonRequired here, unlike in the add and full DTOs, so a mutation
        /// deserializes without it.
        /// </summary>
        [JsonProperty(PropertyName = "rule")] public OptionalValue<RecurrenceRule> Rule { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public OptionalValue<bool> Enabled { get; set; }

        [JsonProperty(PropertyName = "data")] public OptionalValue<JToken> Data { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<JToken> CorrelationData { get; set; }
    }
}
