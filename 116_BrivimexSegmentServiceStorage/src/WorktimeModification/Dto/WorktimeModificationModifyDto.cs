using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Dto
{
    /// <summary>
    /// Partial update keyed by Id; each OptionalValue tells an omitted field apart from one set to
    /// null.
    /// </summary>
    public class WorktimeModificationModifyDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        /// <summary>
        /// Optional, so worktime_fix may be omitted from a modify request.
        /// </summary>
        [JsonProperty(PropertyName = "worktime_fix")]
        public OptionalValue<WorktimeFix> WorktimeFix { get; set; }
    }
}
