/*
 * Reads a user count under "UserInfoCount". Because userNumber is required, JSON without that key
 * is rejected instead of reading as 0.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoCountWrapper
{
    [JsonPropertyName("UserInfoCount")]
    public required UserInfoCount UserInfoCount { get; set; }
}

public class UserInfoCount
{
    [JsonPropertyName("userNumber")]
    public required int UserNumber { get; set; }
}
