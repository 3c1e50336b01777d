/*
 * Change request for a worktime schedule: only the id is required. Title, description and schedule
 * data are OptionalValue wrappers, the last holding a WorktimeScheduleDataModifyDto.
 */
using Json = Newtonsoft.Json;

using Brivimex.Calendar;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class WorktimeScheduleModifyDto
    {
        [Json.JsonProperty("id", Required = Json.Required.Always)]
        public string? Id { get; set; }

        [Json.JsonProperty("title")]
        public OptionalValue<string> Title { get; set; }

        [Json.JsonProperty("description")]
        public OptionalValue<string?> Description { get; set; }

        [Json.JsonProperty("schedule")]
        public OptionalValue<WorktimeScheduleDataModifyDto> Schedule { get; set; }
    }
}
