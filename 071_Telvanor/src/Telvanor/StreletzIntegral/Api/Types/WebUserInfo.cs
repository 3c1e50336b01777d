/*
 * Carries a web user's access token, name, role and numeric id as required properties, mapped from
 * the JSON fields accessToken, userName, userRole and userId.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    [Serializable]
    public class WebUserInfo
    {
        [JsonPropertyName("accessToken")]
        public required string AccessToken { get; set; }

        [JsonPropertyName("userName")]
        public required string Name { get; set; }

        [JsonPropertyName("userRole")]
        public required string Role { get; set; }

        [JsonPropertyName("userId")]
        public required int Id { get; set; }
    }
}
