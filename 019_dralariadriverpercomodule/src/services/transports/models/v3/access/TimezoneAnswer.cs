/*
 * Maps the JSON "time_zone" field of an answer object to a string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimezoneAnswer([property: JsonPropertyName("time_zone")] string TimeZone);
