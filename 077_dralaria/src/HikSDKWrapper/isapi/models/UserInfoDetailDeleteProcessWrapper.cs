/*
 * Reads a reply whose UserInfoDetailDeleteProcess object holds a status mapped to DeletingStatus.
 * The wrapper member is required, so a reply without that object fails to deserialize.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoDetailDeleteProcessWrapper
{
    [JsonPropertyName("UserInfoDetailDeleteProcess")]
    public required UserInfoDetailDeleteProcess UserInfoDetailDeleteProcess { get; set; }
}

public class UserInfoDetailDeleteProcess
{
    [JsonPropertyName("status")]
    public DeletingStatus Status { get; set; }
}
