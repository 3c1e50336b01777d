/*
 * Plain data models for JSON exchanged with a device over ISAPI: a page of user search results, a
 * wrapper around a week-plan config, a begin/end time pair and a device response status. The
 * models have no logic beyond property mapping, except ResponseStatus.ToString, which folds status
 * and error fields into one line for logs or messages.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

/// <summary>
/// One page of a user search. SearchID and ResponseStatusStrg are required, so System.Text.Json
/// throws when either key is absent. UserInfo is nullable, so callers must handle a missing list.
/// </summary>
public class UserInfoSearch
{
    [JsonPropertyName("searchID")]
    public required string SearchID { get; set; }

    [JsonPropertyName("responseStatusStrg")]
    public required SearchStatus ResponseStatusStrg { get; set; }

    [JsonPropertyName("numOfMatches")]
    public int NumOfMatches { get; set; }

    [JsonPropertyName("totalMatches")]
    public int TotalMatches { get; set; }

    [JsonPropertyName("UserInfo")]
    public List<UserInfo>? UserInfo { get; set; }
}

/// <summary>
/// The JSON nests the config under a root key named UserRightWeekPlanCfg, so this wrapper is the
/// type to deserialize into. It is required, so a body without that key fails to deserialize.
/// </summary>
public class UserRightWeekPlanCfgWrapper
{
    [JsonPropertyName("UserRightWeekPlanCfg")]
    public required UserRightWeekPlanCfg UserRightWeekPlanCfg { get; set; }
}

/// <summary>
/// Both times stay raw strings. Nothing here parses or checks their format or that begin precedes
/// end.
/// </summary>
public class TimeSegment
{
    [JsonPropertyName("beginTime")]
    public required string BeginTime { get; set; }

    [JsonPropertyName("endTime")]
    public required string EndTime { get; set; }
}

/// <summary>
/// Status fields shared by response types. It is abstract, so only a subclass such as
/// ResponseStatus can be instantiated or deserialized.
/// </summary>
public abstract class ResponseStatusBase
{
    [JsonPropertyName("requestURL")]
    public string? RequestURL { get; set; }

    [JsonPropertyName("statusCode")]
    public StatusCodes StatusCode { get; set; }

    [JsonPropertyName("statusString")]
    public string? StatusString { get; set; }

    [JsonPropertyName("subStatusCode")]
    public string? SubStatusCode { get; set; }

    [JsonPropertyName("errorCode")]
    public int ErrorCode { get; set; }

    [JsonPropertyName("errorMsg")]
    public string? ErrorMessage { get; set; }

}
public class ResponseStatus : ResponseStatusBase
{

    [JsonPropertyName("id")]
    public int ID { get; set; }

    [JsonPropertyName("AdditionalErr")]
    public AdditionalErrorInternal? AdditionalError { get; set; }

    /// <summary>
    /// Mirrors the nested JSON shape AdditionalErr.StatusList[].Status, where each entry repeats
    /// the status and error fields for one item.
    /// </summary>
    public class AdditionalErrorInternal
    {
        [JsonPropertyName("StatusList")]
        public StatusListInternal[]? StatusList { get; set; }

        public class StatusListInternal
        {
            [JsonPropertyName("Status")]
            public StatusInternal? Status { get; set; }

            public class StatusInternal
            {
                [JsonPropertyName("id")]
                public int ID { get; set; }

                [JsonPropertyName("statusCode")]
                public StatusCodes StatusCode { get; set; }

                [JsonPropertyName("statusString")]
                public string? StatusString { get; set; }

                [JsonPropertyName("subStatusCode")]
                public string? SubStatusCode { get; set; }

                [JsonPropertyName("errorCode")]
                public int ErrorCode { get; set; }

                [JsonPropertyName("errorMsg")]
                public string? ErrorMessage { get; set; }
            }
        }
    }

    /// <summary>
    /// Produces "Response: code (string/sub)", and adds "; Error: n (msg)" only when ErrorCode is
    /// above zero. Null strings print as empty.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();

        builder.AppendFormat("Response: {0} ({1}/{2})", StatusCode, StatusString, SubStatusCode);

        if (ErrorCode > 0)
        {
            builder.AppendFormat("; Error: {0} ({1})", ErrorCode, ErrorMessage);

            // AdditionalError is only flagged, never expanded, and only when ErrorCode is
            // positive. With ErrorCode 0 its presence goes unreported.
            if (AdditionalError != null)
            {
                builder.Append("; AddError present!");
            }
        }

        return builder.ToString();
    }
}
