/*
 * Resolved form of a set item. It pairs a resolved field with the item's scopes and typed
 * parameters.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved
{
    public class CustomFieldSetItemResolvedDto
    {
        [JsonProperty(PropertyName = "field")]
        [JsonRequired]
        public Dto.Resolved.CustomFieldResolvedDto Field { get; set; }


        [JsonProperty(PropertyName = "scope_read")]
        public global::Brivimex.Security.MandatorySecurityScope ScopeRead { get; set; }

        [JsonProperty(PropertyName = "scope_write")]
        public global::Brivimex.Security.MandatorySecurityScope ScopeWrite { get; set; }


        /// <summary>
        /// This starts as a default instance, so ValueRequred reads false when the input omits it.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        [JsonRequired]
        public CustomFieldSetItemParametersDto Parameters { get; set; } = new CustomFieldSetItemParametersDto();
    }
}
