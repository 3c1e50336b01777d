using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// The events for a given time range
/// </summary>
/// <param name="Begin">Start date</param>
/// <param name="End">End date</param>
/// <param name="Events">The events</param>
public record EventsResponse(
    [property: JsonPropertyName("begin")]
    string? Begin,
    
    [property: JsonPropertyName("end")]
    string? End,
    
    [property: JsonPropertyName("events")]
    ApiEvent[]? Events);

/// <summary>
/// A single event
/// </summary>
/// <param name="Id">Event id</param>
/// <param name="Time">Event time</param>
/// <param name="Type">Event type</param>
/// <param name="Message">Event message</param>
/// <param name="DeviceType">Device type</param>
/// <param name="DeviceDescription">Device description</param>
/// <param name="DeviceTag">Device tag</param>
/// <param name="CircleId">Related circle id</param>
/// <param name="DeviceId">Related device id</param>
/// <param name="PortId">Related port id</param>
public record ApiEvent(
    [property: JsonPropertyName("id")]
    long Id,
    
    [property: JsonPropertyName("time")]
    string? Time,
    
    [property: JsonPropertyName("type")]
    string? Type,
    
    [property: JsonPropertyName("message")]
    string? Message,
    
    [property: JsonPropertyName("device_type")]
    string? DeviceType,
    
    [property: JsonPropertyName("device_description")]
    string? DeviceDescription,
    
    [property: JsonPropertyName("device_tag")]
    string? DeviceTag,
    
    [property: JsonPropertyName("circle_id")]
    string? CircleId,
    
    [property: JsonPropertyName("device_id")]
    int? DeviceId,
    
    [property: JsonPropertyName("port_id")]
    int? PortId);
