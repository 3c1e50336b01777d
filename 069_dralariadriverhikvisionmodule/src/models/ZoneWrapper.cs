/*
 * Wraps one Zone under the capitalized JSON key Zone.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record ZoneWrapper(
    [property: JsonPropertyName("Zone")]
    Zone Zone);
