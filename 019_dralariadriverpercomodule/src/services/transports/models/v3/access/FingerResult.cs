/*
 * Result pairing a FingerAnswer read from "answer" with a Finger read from "finger".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct FingerResult(
    [property: JsonPropertyName("answer")]
    FingerAnswer Answer,
    [property: JsonPropertyName("finger")]
    Finger Finger
);
