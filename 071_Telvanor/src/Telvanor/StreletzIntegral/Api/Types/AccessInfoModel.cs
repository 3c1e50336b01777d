/*
 * JSON contract for the current user's name, role and not-authenticated status, each carried as a
 * string.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public class AccessInfoModel
    {
        [JsonPropertyName("userName")]
        public string UserName { get; set; }

        [JsonPropertyName("userRole")]
        public string UserRole { get; set; }

        [JsonPropertyName("notAuthenticated")]
        public string NotAuthenticated { get; set; }
    }
}
