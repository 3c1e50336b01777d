/*
 * Wraps a UserInfoSearchCond under a same-named JSON key; required, so it must always be set
 * before serializing.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoSearchCondWrapper
{
    [JsonPropertyName("UserInfoSearchCond")]
    public required UserInfoSearchCond UserInfoSearchCond { get; set; }
}
