/*
 * Maps the answer object's JSON "systime" field to a plain string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSysTimeAnswer([property: JsonPropertyName("systime")] string SysTime);
