/*
 * Short form of a custom field whose type is the CustomFieldType enum and whose title is a
 * LocalizedString. CustomFieldDigestDto uses NameLocalizedTitle and a plain string instead.
 */
using System;

using Newtonsoft.Json;

using Brivimex.CustomField;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.Resolved {
    public class CustomFieldResolvedDigestDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public CustomFieldType Type { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public LocalizedString Title { get; set; }
    }
}
