/*
 * Full operator group record returned by the add, get, delete and get-by-scopes commands and
 * carried in events. Id, permissions and title are JsonRequired, while description and scope may
 * be absent.
 */
using Brivimex.Authorization;
using Brivimex.Security;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Dto
{
    public class OperatorGroupDto
    {
        [JsonProperty("id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty("permissions")]
        [JsonRequired]
        public UserPermissions Permissions { get; set; }
        
        [JsonProperty("title")]
        [JsonRequired]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("scope")]
        public MandatorySecurityScope Scope { get; set; }
    }
}
