/*
 * Short form of a custom field with id, type and title, all required, without the parameters and
 * schema that CustomFieldDto also carries.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldDigestDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public NameLocalizedTitle Type { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }
    }
}
