/*
 * Pairs a "set" string with an untyped "time_zone" value that defaults to null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct TimezoneClearMessage([property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("time_zone")] object Timezone = null!);
