/*
 * Read-time set item: it extends the base with the required full field record.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetItemDto : Base.CustomFieldSetItemBaseDto
    {
        [JsonProperty(PropertyName = "field")]
        [JsonRequired]
        public CustomFieldDto Field { get; set; } = null!;
    }
}
