using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// Asks for the events the server received after the given time, or for all of them.
/// </summary>
public record GetEventRequest(DateTimeOffset? OccurredAfter);

/// <summary>
/// A page of the server's journal.
/// </summary>
public record GetEventResponse(
    [property: JsonPropertyName("content")] IReadOnlyList<Event> Content);

/// <summary>
/// One journal entry; the device, control device or region it concerns is referenced by id.
/// </summary>
public record Event(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("eventTypeId")] string EventTypeId,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("received")] DateTime Received,
    [property: JsonPropertyName("deviceEventInfo")] EventInfo? DeviceEventInfo,
    [property: JsonPropertyName("controlDeviceEventInfo")] EventInfo? ControlDeviceEventInfo,
    [property: JsonPropertyName("regionEventInfo")] EventInfo? RegionEventInfo);

public record EventInfo(
    [property: JsonPropertyName("idRef")] string IdRef);
