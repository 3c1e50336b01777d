/*
 * Holds one circle as a JSON API returns it: its identity, ports, device map keyed by string,
 * status flags, timing periods and licensing details, with each snake_case JSON name mapped onto a
 * property of a positional record.
 */
using System.Collections.Generic;

using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// The property: target places each JsonPropertyName on the generated property, which
/// System.Text.Json matches to its constructor parameter when deserializing; the int?, bool? and
/// long? fields come out null when the JSON omits them or sends null, instead of zero or false.
/// </summary>
public record ApiCircle(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("tag")] string Tag,
    [property: JsonPropertyName("ports")] ApiCirclePort[] Ports,
    [property: JsonPropertyName("max_devices_count")] int? MaxDevicesCount,
    [property: JsonPropertyName("enabled")] bool? Enabled,
    [property: JsonPropertyName("active")] bool? Active,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("devices")] Dictionary<string, ApiDevice> Devices,
    [property: JsonPropertyName("broken")] bool? Broken,
    [property: JsonPropertyName("missing")] bool? Missing,
    [property: JsonPropertyName("update_period")] long? UpdatePeriod,
    [property: JsonPropertyName("status_update_period")] long? StatusUpdatePeriod,
    [property: JsonPropertyName("restore_broken_period")] long? RestoreBrokenPeriod,
    [property: JsonPropertyName("activator_id")] int? ActivatorId,
    [property: JsonPropertyName("company")] string Company,
    [property: JsonPropertyName("article")] string Article,
    [property: JsonPropertyName("activation_date")] string ActivationDate,
    [property: JsonPropertyName("serial_number")] string SerialNumber,
    [property: JsonPropertyName("has_license")] bool? HasLicense);
