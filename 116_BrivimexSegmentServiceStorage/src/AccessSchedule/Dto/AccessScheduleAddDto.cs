/*
 * JSON shape of one schedule to create, with no id field. Title and schedule are JsonRequired, so
 * input missing either, or setting either to null, fails to deserialize, while description may be
 * absent.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Dto
{
    public class AccessScheduleAddDto
    {
        [JsonProperty(PropertyName = "title"), JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "schedule"), JsonRequired]
        public Brivimex.Schedule.AccessSchedule Schedule { get; set; }
    }
}
