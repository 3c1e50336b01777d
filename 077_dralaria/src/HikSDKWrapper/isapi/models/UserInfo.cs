/*
 * A required root UserInfo wrapper, plus a validity window with a flag, begin and end strings and
 * an optional time type.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserInfoWrapper
{
    [JsonPropertyName("UserInfo")]
    public required UserInfo UserInfo { get; set; }
}

public class EffectivePeriod
{
    [JsonPropertyName("enable")]
    public bool Enable { get; set; }

    /// <summary>
    /// Defaults to empty, so an unset time is written as an empty string, not null.
    /// </summary>
    [JsonPropertyName("beginTime")] 
    public string BeginTime {get;set;} = string.Empty;

    [JsonPropertyName("endTime")]
    public string EndTime { get; set; } = string.Empty;

    [JsonPropertyName("timeType")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public TimeType? TimeType { get; set; }
}
