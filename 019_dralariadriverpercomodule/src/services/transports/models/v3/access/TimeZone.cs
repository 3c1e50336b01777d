/*
 * Binds a time zone entry made of id, number, start and stop integers; TimezoneResult carries it
 * under "time_zone".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimeZone(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("number")] int Number,
    [property: JsonPropertyName("start")] int Start,
    [property: JsonPropertyName("stop")] int Stop);
