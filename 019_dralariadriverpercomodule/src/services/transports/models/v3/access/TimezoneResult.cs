/*
 * Binds a reply holding a TimezoneAnswer under "answer" and a TimeZone under "time_zone".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimezoneResult([property: JsonPropertyName("answer")] TimezoneAnswer Answer,
    [property: JsonPropertyName("time_zone")] TimeZone TimeZone);
