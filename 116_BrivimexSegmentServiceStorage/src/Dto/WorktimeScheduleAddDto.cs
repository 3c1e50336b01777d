/*
 * Input for adding a worktime schedule. Title and schedule must be present and non-null in JSON,
 * and description may be left out. Unlike WorktimeScheduleDto, it carries no id.
 */
using Json = Newtonsoft.Json;

using Brivimex.Schedule;
using Brivimex.Calendar;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class WorktimeScheduleAddDto
    {
        [Json.JsonProperty("title", Required = Json.Required.Always)]
        public string? Title { get; set; }

        [Json.JsonProperty("description")]
        public string? Description { get; set; }

        [Json.JsonProperty("schedule", Required = Json.Required.Always)]
        public global::Brivimex.Schedule.WorktimeSchedule? Schedule { get; set; }

    }
}
