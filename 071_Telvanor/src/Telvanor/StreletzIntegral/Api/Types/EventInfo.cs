/*
 * Binds one event record from JSON by fixed camelCase names. Four fields are required, and the
 * rest take their defaults when absent.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Событие системы: что случилось, на каком датчике, в каком разделе и сегменте, по чьей команде
/// </summary>
[Serializable]
public class EventInfo
{
    /// <summary>
    /// required makes code that builds an EventInfo set these four, and System.Text.Json throws
    /// when the JSON lacks any of them.
    /// </summary>
    [JsonPropertyName("eventId")]
    public required long EventId { get; set; }
    /// <summary>
    /// The time stays as the text received; nothing here parses it.
    /// </summary>
    [JsonPropertyName("eventTime")]
    public required string EventTime { get; set; }
    [JsonPropertyName("eventType")]
    public required int EventType { get; set; }
    [JsonPropertyName("eventClassType")]
    public EventClassType EventClassType { get; set; }
    [JsonPropertyName("isEventRestored")]
    public bool IsEventRestored { get; set; }
    [JsonPropertyName("eventDescription")]
    public required string EventDescription { get; set; }
    [JsonPropertyName("color")]
    public string? Color { get; set; }
    [JsonPropertyName("deviceDescription")]
    public string? DeviceDescription { get; set; }
    /// <summary>
    /// Absent numbers default to zero, which cannot be told apart from a real zero.
    /// </summary>
    [JsonPropertyName("deviceType")]
    public int DeviceType { get; set; }
    [JsonPropertyName("deviceSubType")]
    public int DeviceSubType { get; set; }
    /// <summary>
    /// A missing identifier deserializes to Guid.Empty, like partitionGuid and userGuid below.
    /// </summary>
    [JsonPropertyName("sensorGuid")]
    public Guid SensorGuid { get; set; }
    [JsonPropertyName("sensorNumber")]
    public int SensorNumber { get; set; }
    [JsonPropertyName("sensorAddress")]
    public string? SensorAddress { get; set; }
    /// <summary>
    /// Read as a JSON boolean, so a number or a string in its place fails deserialization.
    /// </summary>
    [JsonPropertyName("addressType")]
    public bool AddressType { get; set; }
    [JsonPropertyName("nodeNumber")]
    public int NodeNumber { get; set; }
    [JsonPropertyName("segmentDescription")]
    public string? SegmentDescription { get; set; }
    [JsonPropertyName("partitionDescription")]
    public string? PartitionDescription { get; set; }
    [JsonPropertyName("partitionGuid")]
    public Guid PartitionGuid { get; set; }
    [JsonPropertyName("pathDescription")]
    public string? PathDescription { get; set; }
    [JsonPropertyName("userGuid")]
    public Guid UserGuid { get; set; }
    [JsonPropertyName("userNumber")]
    public int UserNumber { get; set; }
    [JsonPropertyName("userType")]
    public bool UserType { get; set; }
    /// <summary>
    /// Kept as the string received; nothing here decodes it.
    /// </summary>
    [JsonPropertyName("hex")]
    public string? Hex { get; set; }
}
