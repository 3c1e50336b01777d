/*
 * Short id and title view of a worktime schedule; neither key is required in JSON.
 */
using Json = Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class WorktimeScheduleDigestDto
    {
        [Json.JsonProperty("id")]
        public string? Id { get; set; }

        [Json.JsonProperty("title")]
        public string? Title { get; set; }
    }
}
