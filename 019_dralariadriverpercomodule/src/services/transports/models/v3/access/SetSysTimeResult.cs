/*
 * Pairs a SetSysTimeAnswer under "answer" with a SysTime under "systime" for JSON binding.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct SetSysTimeResult([property: JsonPropertyName("answer")] SetSysTimeAnswer Answer,
    [property: JsonPropertyName("systime")] SysTime Time);
