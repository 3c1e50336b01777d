/*
 * Holds a required UserInfoDetail under the root JSON key "UserInfoDetail".
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoDetailWrapper
{
    [JsonPropertyName("UserInfoDetail")]
    public required UserInfoDetail UserInfoDetail { get; set; }
}
