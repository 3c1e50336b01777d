/*
 * QL projection of an operator group, built on the self-referencing DtoQl base. It repeats
 * permissions, scope, title and description but has no Id, and unlike OperatorGroupDto it marks
 * none of them JsonRequired.
 */
using Brivimex.Segment.Service.Storage.DtoQl;
using Brivimex.Authorization;
using Brivimex.Security;
using Newtonsoft.Json;
using Brivimex.AccessPoint;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.DtoQl
{
    public class OperatorGroupDtoQl : DtoQl<OperatorGroupDtoQl>
    {
        [JsonProperty("permissions")]
        public UserPermissions Permissions { get; set; }


        [JsonProperty("scope")]
        public MandatorySecurityScope Scope { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }

}
