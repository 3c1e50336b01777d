/*
 * Query-language shape of an access group that adds title, description and privacy to the base
 * DtoQl. IsPrivate is nullable here, unlike the plain bool on the DTOs.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.AccessGroup.DtoQl
{
    public class AccessGroupDtoQl : DtoQl<AccessGroupDtoQl>
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "is_private")]
        public bool? IsPrivate { get; set; }
    }
}
