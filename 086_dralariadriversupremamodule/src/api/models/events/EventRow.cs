/*
 * Maps one event row. Most fields stay strings, the two timestamps are parsed as DateTime, and the
 * user, group, device, event type and timezone values are nested objects.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.events;

public class EventRow
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    /// <summary>
    /// System.Text.Json expects ISO 8601 text here. A value in another format throws, and the whole
    /// row fails to deserialize.
    /// </summary>
    [JsonPropertyName("server_datetime")]
    public DateTime? Server_datetime { get; set; }

    [JsonPropertyName("datetime")]
    public DateTime? Datetime { get; set; }

    [JsonPropertyName("index")]
    public string? Index { get; set; }

    [JsonPropertyName("user_id_name")]
    public string? User_id_name { get; set; }

    [JsonPropertyName("user_id")]
    public EventUserId? User_id { get; set; }

    [JsonPropertyName("user_group_id")]
    public EventUserGroupId? User_group_id { get; set; }

    [JsonPropertyName("user_phone")]
    public string? User_phone { get; set; }

    [JsonPropertyName("user_email")]
    public string? User_email { get; set; }

    [JsonPropertyName("device_id")]
    public EventDeviceId? Device_id { get; set; }

    [JsonPropertyName("event_type_id")]
    public EventTypeId? Event_type_id { get; set; }

    /// <summary>
    /// Kept as a string, so callers compare text rather than a bool.
    /// </summary>
    [JsonPropertyName("is_dst")]
    public string? Is_dst { get; set; }

    [JsonPropertyName("parameter")]
    public string? Parameter { get; set; }

    [JsonPropertyName("timezone")]
    public EventTimezone? Timezone { get; set; }

    [JsonPropertyName("user_update_by_device")]
    public string? User_update_by_device { get; set; }

    [JsonPropertyName("hint")]
    public string? Hint { get; set; }

    [JsonPropertyName("temperature")]
    public string? Temperature { get; set; }

    /// <summary>
    /// This is a plain list with no skipping converter, so one malformed door entry fails the whole
    /// row rather than just that element.
    /// </summary>
    [JsonPropertyName("door_id")]
    public List<EventDoorId>? Door_id { get; set; }

    [JsonPropertyName("pkt_device_id")]
    public string? Pkt_device_id { get; set; }
}

/// <summary>
/// The timezone offset parts arrive as strings and are neither combined nor parsed here.
/// </summary>
public class EventTimezone
{
    [JsonPropertyName("half")]
    public string? Half { get; set; }

    [JsonPropertyName("hour")]
    public string? Hour { get; set; }

    [JsonPropertyName("negative")]
    public string? Negative { get; set; }
}
