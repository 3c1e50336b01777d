using System;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents an event from the Norrinix API.
/// </summary>
public record struct ApiEvent(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("logId")] int LogId,
    [property: JsonPropertyName("data")] JsonNode Data,
    [property: JsonPropertyName("additionalData")] JsonNode AdditionalData,
    [property: JsonPropertyName("eventType")] string EventType,
    [property: JsonPropertyName("timestamp")] DateTime Timestamp,
    [property: JsonPropertyName("receivedTime")] DateTime ReceivedTime);
