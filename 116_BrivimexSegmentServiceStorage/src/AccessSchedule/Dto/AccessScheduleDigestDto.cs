/*
 * Minimal JSON reference to a schedule carrying only id and title, both JsonRequired, so neither
 * may be missing or null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Dto
{
    public class AccessScheduleDigestDto
    {
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title"), JsonRequired]
        public string Title { get; set; }
    }
}
