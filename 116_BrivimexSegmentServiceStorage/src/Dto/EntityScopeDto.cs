/*
 * Pairs an entity id, required in JSON, with optional write and read security scopes; a missing
 * scope deserializes as null.
 */
using Brivimex.Security;
using Json = Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Dto
{
    public class EntityScopeDto
    {
        [Json.JsonProperty("id", Required = Json.Required.Always)]
        public string? ID { get; set; }

        [Json.JsonProperty("scope_write")]
        public MandatorySecurityScope? ScopeWrite { get; set; }

        [Json.JsonProperty("scope_read")]
        public MandatorySecurityScope? ScopeRead { get; set; }
    }
}
