using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Partial update: only Id must be present, and each OptionalValue field carries a change only
    /// when it is set.
    /// </summary>
    public class AccessGroupModifyDto
    {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty(PropertyName = "is_private")]
        public OptionalValue<bool> IsPrivate { get; set; }

        /// <summary>
        /// When set, this list of composition changes travels as one value rather than as separate
        /// item edits.
        /// </summary>
        [JsonProperty(PropertyName = "compositions")]
        public OptionalValue<List<AccessGroupCompositionSetDto>> Compositions { get; set; }
    }
}
