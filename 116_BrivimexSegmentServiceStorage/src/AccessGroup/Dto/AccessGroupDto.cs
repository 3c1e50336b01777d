using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Full access group record returned by add, delete, get, territory lookup and query replies.
    /// </summary>
    public class AccessGroupDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "is_private")]
        public bool IsPrivate { get; set; }

        /// <summary>
        /// Starts as an empty list, so a reply that omits compositions never leaves this null.
        /// </summary>
        [JsonProperty(PropertyName = "compositions")]
        public List<AccessGroupCompositionDto> Compositions { get; set; } = new List<AccessGroupCompositionDto>();
    }
}
