/*
 * Partial update for one schedule, located by its required id. Title, description and schedule are
 * wrapped in OptionalValue and carry no JsonRequired, so any of them may be left out of the JSON.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Dto
{
    public class AccessScheduleModifyDto
    {
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty(PropertyName = "schedule")]
        public OptionalValue<Brivimex.Schedule.AccessSchedule> Schedule { get; set; }
    }
}
