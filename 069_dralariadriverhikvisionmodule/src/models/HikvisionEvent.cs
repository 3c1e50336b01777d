/*
 * Holds one event read from JSON with System.Text.Json, where each positional parameter becomes a
 * read-only property bound to the camelCase key named in its JsonPropertyName attribute.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// The property: target puts each attribute on the generated property; EventCIDCode binds to the
/// key eventCode, so renaming a property does not change which key it reads.
/// </summary>
public record HikvisionEvent(
    [property: JsonPropertyName("accountID")] string AccountID,
    [property: JsonPropertyName("addition")] string Addition,
    [property: JsonPropertyName("connectionMode")] int ConnectionMode,
    [property: JsonPropertyName("devIndex")] string DevIndex,
    [property: JsonPropertyName("devName")] string DevName,
    [property: JsonPropertyName("devSerial")] string DevSerial,
    [property: JsonPropertyName("devSource")] int DevSource,
    [property: JsonPropertyName("eventCode")] string EventCIDCode,
    [property: JsonPropertyName("eventDescription")] string EventDescription,
    [property: JsonPropertyName("eventID")] string EventID,
    [property: JsonPropertyName("pluginEnable")] bool PluginEnable,
    [property: JsonPropertyName("pluginType")] List<int> PluginType,
    [property: JsonPropertyName("sendState")] int SendState,
    [property: JsonPropertyName("showTime")] string ShowTime,
    [property: JsonPropertyName("source")] string Source,
    [property: JsonPropertyName("time")] string Time,
    [property: JsonPropertyName("zoneNo")] int ZoneNo
);
