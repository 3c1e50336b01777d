/*
 * Request serializing a Finger under "finger" with "get" defaulting to the string "finger".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct FingerGet(
    [property: JsonPropertyName("finger")]
    Finger Finger,
    [property: JsonPropertyName("get")]
    string Get = "finger");
