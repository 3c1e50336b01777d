/*
 * Deserializes a reply that pairs an "answer" object with a separate "systime" object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSysTimeResult(
    [property: JsonPropertyName("answer")] GetSysTimeAnswer Answer,
    [property: JsonPropertyName("systime")]
    SysTime Time);
