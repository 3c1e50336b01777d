/*
 * Holds one door entry read from JSON. Its timing values arrive as ISO 8601 duration text, and
 * each one is also exposed as whole seconds through a read-only integer property that JSON
 * ignores. Each integer property returns 0 for empty text and otherwise parses through one shared
 * helper. Settings gathers the token, the name and the six converted timings into a flat key/value
 * map. Because it reads every timing property in turn, a malformed duration in any one of them
 * makes building the whole map fail.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;

public record Door
{
    [JsonPropertyName("token")]
    public string Token { get; set; } = string.Empty;
    
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    
    [JsonPropertyName("AccessTime")]
    public string AccessTimeStr { get; set; } = string.Empty;
    [JsonIgnore]
    public int AccessTime 
    {
        get
        {
            if (AccessTimeStr == "")
            {
                return 0;
            }
            // The text is an ISO 8601 duration such as "PT10S", "PT1M" or "PT1.5S", given back as
            // whole seconds; an empty text gives 0.
            return ToWholeSeconds(AccessTimeStr);
        }
    }

    [JsonPropertyName("OpenTooLongTime")]
    public string OpenTooLongTimeStr { get; set; } = string.Empty;
    [JsonIgnore]
    public int OpenTooLongTime
    {
        get
        {
            if (OpenTooLongTimeStr == "")
            {
                return 0;
            }
            return ToWholeSeconds(OpenTooLongTimeStr);
        }
    }
    [JsonPropertyName("PreAlarmTime")]
    public string PreAlarmTimeStr { get; set; } = string.Empty;
    [JsonIgnore]
    public int PreAlarmTime
    {
        get
        {
            if (PreAlarmTimeStr == "")
            {
                return 0;
            }
            return ToWholeSeconds(PreAlarmTimeStr);
        }
    }
    [JsonPropertyName("ExtendedAccessTime")]
    public string ExtendedAccessTimeStr { get; set; } = string.Empty;
    
    [JsonIgnore]
    public int ExtendedAccessTime
    {
        get
        {
            if (ExtendedAccessTimeStr == "")
            {
                return 0;
            }

            return ToWholeSeconds(ExtendedAccessTimeStr);
        }
    }

    [JsonPropertyName("ExtendedOpenTooLongTime")]
    public string ExtendedOpenTooLongTimeStr { get; set; } = string.Empty;
    
    [JsonIgnore]
    public int ExtendedOpenTooLongTime
    {
        get
        {
            if (ExtendedOpenTooLongTimeStr == "")
            {
                return 0;
            }

            return ToWholeSeconds(ExtendedOpenTooLongTimeStr);
        }
    }
    
    [JsonPropertyName("HeartbeatInterval")]
    public string HeartbeatIntervalStr { get; set; } = string.Empty;
    
    [JsonIgnore]
    public int HeartbeatInterval
    {
        get
        {
            if (HeartbeatIntervalStr == "")
            {
                return 0;
            }
            return ToWholeSeconds(HeartbeatIntervalStr);
        }
    }
 
    /// <summary>
    /// Parses xs:duration text with XmlConvert and drops the fractional part in the int cast, so
    /// "PT2.9S" gives 2 and "PT1H" gives 3600. Text that isn't a valid duration makes XmlConvert
    /// throw, and the exception passes out through the calling property.
    /// </summary>
    private static int ToWholeSeconds(string duration)
    {
        return (int)System.Xml.XmlConvert.ToTimeSpan(duration).TotalSeconds;
    }

    public string PriorityConfiguration { get; set; } = string.Empty;
    public string DefaultPriority { get; set; } = string.Empty;
    
    /// <summary>
    /// Backing map that every read of Settings reuses instead of creating a new object.
    /// </summary>
    private IDictionary<string, object> _settings = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
    public IDictionary<string, object> Settings
    {
        get
        {
            // Each read empties and refills the same dictionary, so a map returned by an earlier
            // read is overwritten in place. The Clear also keeps the Adds below from meeting keys
            // that are already present, which would throw. A dictionary passed to the setter is
            // the one the next read clears and refills.
            _settings.Clear();
            _settings.Add("token", Token);
            _settings.Add("axis_name", Name);
            _settings.Add("access_time", AccessTime);
            _settings.Add("open_to_long_time", OpenTooLongTime);
            _settings.Add("pre_alarm_time", PreAlarmTime);
            _settings.Add("extended_access_time", ExtendedAccessTime);
            _settings.Add("extended_open_to_long_time", ExtendedOpenTooLongTime);
            _settings.Add("heartbeat_interval", HeartbeatInterval);
            
            return _settings;
        }
        set => _settings = value;
    }
};
