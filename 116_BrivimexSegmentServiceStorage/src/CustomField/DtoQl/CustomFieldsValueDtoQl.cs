/*
 * Field values of one owner, held in a JObject on top of the DtoQl base.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.CustomField.DtoQl {
    public class CustomFieldsValueDtoQl : DtoQl<CustomFieldsValueDtoQl> {
        /// <summary>
        /// Владелец свойства.
        /// </summary>
        [JsonProperty(PropertyName = "owner_id")]
        public string OwnerId { get; set; }

        /// <summary>
        /// Starts as an empty JObject, so code can add properties to it without a null check.
        /// </summary>
        [JsonProperty(PropertyName = "field_values")]
        public JObject FieldValues { get; set; } = new JObject();
    }
}
