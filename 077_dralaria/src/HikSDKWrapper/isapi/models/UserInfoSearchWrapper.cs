/*
 * Wraps a UserInfoSearch under a same-named JSON key; the required member must be present.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoSearchWrapper
{
    [JsonPropertyName("UserInfoSearch")]
    public required UserInfoSearch UserInfoSearch { get; set; }
}
