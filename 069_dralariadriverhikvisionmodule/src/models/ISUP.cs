/*
 * A record whose single string serializes under the JSON key "deviceID".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record ISUP([property: JsonPropertyName("deviceID")] string DeviceID);
