/*
 * Wraps a Finger for sending, with Set defaulting to "finger" when callers omit it.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;
public record struct FingerSet(
    [property: JsonPropertyName("finger")] Finger Finger,
    [property: JsonPropertyName("set")] string Set = "finger"
    );
