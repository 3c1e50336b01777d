using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Pairs a group digest with its position among active groups.
    /// </summary>
    public class OrderedAccessGroupDto
    {
        [JsonProperty(PropertyName = "order")]
        public int Order { get; set; }

        [JsonProperty(PropertyName = "access_group")]
        public AccessGroupDigestDto AccessGroup { get; set; }
    }
}
