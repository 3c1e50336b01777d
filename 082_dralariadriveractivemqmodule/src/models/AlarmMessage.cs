/*
 * Holds one alarm notification from the broker as a mutable value type whose properties bind to
 * camel-case JSON names through System.Text.Json attributes; the driver compares each received
 * message against the default instance and reads OriginTime for the alarm timestamp.
 */
using System.Text.Json.Serialization;
using System.Text.Json;

namespace dralaria.driver.activemq.module.models;

/// <summary>
/// As a record struct it gets field-by-field value equality, so an instance with every int zero and
/// every string null equals default(AlarmMessage).
/// </summary>
public record struct AlarmMessage : IEquatable<AlarmMessage>
{
    [JsonPropertyName("areaId")]
    public int AreaId { get; set; }

    [JsonPropertyName("areaName")]
    public string AreaName { get; set; }

    [JsonPropertyName("areaSnbr")]
    public int AreaSnbr { get; set; }

    [JsonPropertyName("detector")]
    public string Detector { get; set; }

    [JsonPropertyName("detectorSnbr")]
    public int DetectorSnbr { get; set; }

    [JsonPropertyName("domain")]
    public string Domain { get; set; }

    [JsonPropertyName("flag")]
    public int Flag { get; set; }

    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("info")]
    public string Info { get; set; }

    [JsonPropertyName("level")]
    public int Level { get; set; }

    [JsonPropertyName("operator")]
    public string Operator { get; set; }

    /// <summary>
    /// Kept as text; GetDateTime parses it in the yyyy-MM-dd HH:mm:ss form.
    /// </summary>
    [JsonPropertyName("originTime")]
    public string OriginTime { get; set; }

    [JsonPropertyName("pc")]
    public string Pc { get; set; }

    [JsonPropertyName("realType")]
    public int RealType { get; set; }

    [JsonPropertyName("receivedTime")]
    public string ReceivedTime { get; set; }

    [JsonPropertyName("snbr")]
    public string Snbr { get; set; }

    [JsonPropertyName("status")]
    public int Status { get; set; }

    [JsonPropertyName("statusTime")]
    public string StatusTime { get; set; }

    [JsonPropertyName("type")]
    public int Type { get; set; }
}
