/*
 * Typed parameters of a set item. A missing "value_required" key leaves ValueRequred false.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetItemParametersDto
    {
        [JsonProperty(PropertyName = "value_required")]
        public bool ValueRequred { get; set; }
    }
}
