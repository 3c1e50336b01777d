/*
 * Short form of a field set, with just its id and title, both of which must be present and
 * non-null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet {
    public class CustomFieldSetDigestDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }
    }
}
