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
        /// Marked Required.Always, so worktime_fix must appear in every modify request even though
        /// its type allows it to be optional.
        /// </summary>
        [JsonProperty(PropertyName = "worktime_fix", Required = Required.Always)]
        public OptionalValue<WorktimeFix> WorktimeFix { get; set; }
    }
}
