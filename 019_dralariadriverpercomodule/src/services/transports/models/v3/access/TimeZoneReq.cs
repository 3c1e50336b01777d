/*
 * Holds the same fields as TimeZone except id; TimezoneMessage carries it under "time_zone" beside
 * a "set" string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimeZoneReq(
    [property: JsonPropertyName("number")] int Number,
    [property: JsonPropertyName("start")] int Start,
    [property: JsonPropertyName("stop")] int Stop);
