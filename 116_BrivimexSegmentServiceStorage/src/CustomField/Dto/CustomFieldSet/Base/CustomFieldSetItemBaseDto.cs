/*
 * Holds the members shared by set items in add and read form: the field id, read and write scopes,
 * and free-form parameters. Id and Parameters are required on input.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Security;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Base
{
    public class CustomFieldSetItemBaseDto
    {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; } = null!;
        
        /// <summary>
        /// This is not required, so a missing key leaves the default MandatorySecurityScope value.
        /// </summary>
        [JsonProperty(PropertyName = "scope_read")]
        public MandatorySecurityScope ScopeRead { get; set; }

        [JsonProperty(PropertyName = "scope_write")]
        public MandatorySecurityScope ScopeWrite { get; set; }


        /// <summary>
        /// Parameters starts as an empty object rather than null, and JsonRequired rejects input
        /// that lacks the key.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        [JsonRequired]
        public JObject Parameters { get; set; } = new JObject();
    }
}
