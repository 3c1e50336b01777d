/*
 * Holds one salt string, read from and written to the JSON property "salt".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth;

public record NeedAuth([property: JsonPropertyName("salt")]
string Salt);
