using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Short form for lists: ID, title and privacy only, without compositions.
    /// </summary>
    public class AccessGroupDigestDto
    {
        /// <summary>
        /// Access Group's ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Access Group title
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Indicates whether the Access Group is Private
        /// </summary>
        [JsonProperty(PropertyName = "is_private")]
        public bool IsPrivate { get; set; }
    }
}
