/*
 * Input shape for creating an operator group. Permissions and title are JsonRequired, so
 * deserialization fails when either is absent. Description and scope may be omitted, and no Id is
 * sent.
 */
using Brivimex.Authorization;
using Brivimex.Security;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Dto
{
    public class OperatorGroupAddDto
    {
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
