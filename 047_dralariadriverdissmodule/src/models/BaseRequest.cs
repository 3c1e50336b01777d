/*
 * Defines the request bodies for a method-based API. An abstract base record carries the access
 * token, and each derived record fixes its own method string. Each derived constructor draws a
 * random access id. Each field carries its JSON name through an attribute. Callers set AccessToken
 * after construction and may fill optional filters such as alarm list or door name, which default
 * to empty strings.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.diss;

namespace dralaria.driver.diss.module.models;


/// <summary>
/// Holds only the token, so every concrete request must add its method name and access id itself.
/// </summary>
public abstract record BaseRequest
{
    [JsonPropertyName("accessToken")]
    public string AccessToken { get; set; }
}

/*
  {
    "method": "GetAlarmListStatus",
    "access_id": 1234, /* optional parameter
    "accessToken": "TOKEN_KEY_FROM_LOGIN",
    "alarm_list":	"Alarm2 status"  // optional parameter
  }

 */

public record GetAlarmListStatusRequest : BaseRequest {
    public GetAlarmListStatusRequest()
    {
        // Next excludes its upper bound, so the id is always four digits, from 1000 to 9998.
        AccessId = new Random().Next(1000, 9999);
    }

    [JsonPropertyName("method")]
    public string Method = "GetAlarmListStatus";

    [JsonPropertyName("access_id")]
    public int AccessId;

    [JsonPropertyName("alarm_list")]
    public string AlarmList = "";
}

public record GetAllSiteUnitsRequest : BaseRequest
{
    [JsonPropertyName("method")]
    public string Method = "GetAllSiteUnits";

    public GetAllSiteUnitsRequest()
    {
        AccessId = new Random().Next(1000, 9999);
    }

    [JsonPropertyName("access_id")]
    public int AccessId;
}

public record GetCardEventRequest : BaseRequest
{
    [JsonPropertyName("access_unit")]
    public string AccessUnit = "";

    [JsonPropertyName("method")]
    public string Method = "GetCardEvent";

    [JsonPropertyName("access_id")]
    public int AccessId;

    /// <summary>
    /// From and To are plain strings that stay null unless the caller sets them, and no date format
    /// is checked here.
    /// </summary>
    [JsonPropertyName("from")]
    public string From;

    [JsonPropertyName("to")]
    public string To;

    /// <summary>
    /// CardNo stays 0 when the caller does not set it.
    /// </summary>
    [JsonPropertyName("card_no")]
    public int CardNo;

    public GetCardEventRequest()
    {
        AccessId = new Random().Next(1000, 9999);
    }
}


public record GetDoorStatusRequest : BaseRequest
{
    [JsonPropertyName("method")]
    public string Method = "GetDoorStatus";

    public GetDoorStatusRequest()
    {
        AccessId = new Random().Next(1000, 9999);
    }

    [JsonPropertyName("access_id")]
    public int AccessId;

    [JsonPropertyName("door_name")]
    public string DoorName = "";
}
