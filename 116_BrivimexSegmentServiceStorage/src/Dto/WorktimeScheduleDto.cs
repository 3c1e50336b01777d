/*
 * Full worktime schedule: id, title and schedule are Required.Always, so Newtonsoft.Json rejects
 * JSON where any is missing or null; description may be absent.
 */
using Json = Newtonsoft.Json;

using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class WorktimeScheduleDto
    {
        [Json.JsonProperty("id", Required = Json.Required.Always)]
        public string? Id { get; set; }

        [Json.JsonProperty("title", Required = Json.Required.Always)]
        public string? Title { get; set; }

        [Json.JsonProperty("description")]
        public string? Description { get; set; }

        [Json.JsonProperty("schedule", Required = Json.Required.Always)]
        public global::Brivimex.Schedule.WorktimeSchedule? Schedule { get; set; }
    }
}
