/*
 * Pairs a "set" string with a TimeZoneReq under "time_zone" for JSON.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimezoneMessage([property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("time_zone")] TimeZoneReq TimeZone);
