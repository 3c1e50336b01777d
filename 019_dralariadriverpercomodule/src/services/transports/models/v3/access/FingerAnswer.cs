/*
 * JSON answer object whose optional "finger" string deserializes to null when absent.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct FingerAnswer(
    [property: JsonPropertyName("finger")]
    string? Finger
);
