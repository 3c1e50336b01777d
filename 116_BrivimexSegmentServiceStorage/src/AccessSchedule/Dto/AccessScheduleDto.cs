/*
 * Full JSON form of a stored schedule, used by the add response and all three change events. Its
 * id is optional, unlike in the digest and modify forms, while title and schedule are required.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Dto
{
    public class AccessScheduleDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title"), JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "schedule"), JsonRequired]
        public Brivimex.Schedule.AccessSchedule Schedule { get; set; }
    }
}
