/*
 * Set item shape for modification. It repeats id and scopes from the base, but Parameters is the
 * typed CustomFieldSetItemParametersDto instead of a free-form JObject, so unknown parameter keys
 * have no member to bind to.
 */
using Newtonsoft.Json;
using Brivimex.Security;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetItemMutationDto
    {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; } = null!;


        [JsonProperty(PropertyName = "scope_read")]
        public MandatorySecurityScope ScopeRead { get; set; }

        [JsonProperty(PropertyName = "scope_write")]
        public MandatorySecurityScope ScopeWrite { get; set; }


        /// <summary>
        /// This starts as a default instance, so ValueRequred is false until input sets it.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        [JsonRequired]
        public CustomFieldSetItemParametersDto Parameters { get; set; } = new CustomFieldSetItemParametersDto();
    }
}
