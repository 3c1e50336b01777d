/*
 * Event query response: an error code with its description, an EventsCount and the events list,
 * all required.
 */
using Telvanor.StreletzIntegral.Api.Types;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public class EventInfosPack
{
    [JsonPropertyName("errorCode")]
    public required GetEventsErrorCodes ErrorCode { get; set; }
    [JsonPropertyName("errorDescription")]
    public required string ErrorDescription { get; set; }
    /// <summary>
    /// EventsCount is read from JSON on its own and is not checked against Events.Count here.
    /// </summary>
    [JsonPropertyName("eventsCount")]
    public required long EventsCount { get; set; }
    [JsonPropertyName("events")]
    public required List<EventInfo> Events { get; set; }
}
