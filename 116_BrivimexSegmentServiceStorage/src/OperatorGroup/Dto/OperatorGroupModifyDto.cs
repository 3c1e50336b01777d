/*
 * Partial update for an operator group, keyed by the required Id. Every other field is wrapped in
 * OptionalValue. The validator reads HasValue to tell a field left out from one being set.
 */
using Brivimex.Authorization;
using Brivimex.Security;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Dto
{
    public class OperatorGroupModifyDto
    {
        [JsonProperty("id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty("permissions")]
        public OptionalValue<UserPermissions> Permissions { get; set; }
        
        [JsonProperty("title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty("description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty("scope")]
        public OptionalValue<MandatorySecurityScope> Scope { get; set; }
    }
}
