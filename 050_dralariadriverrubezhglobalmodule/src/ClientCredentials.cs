/*
 * Record that carries a client's type, optional identifier, login and password hash, serialized to
 * JSON under the listed property names.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record ClientCredentials(
        [property: JsonPropertyName("ClientType")] int ClientType,
        [property: JsonPropertyName("ClientUID")] Guid? ClientUID,
        [property: JsonPropertyName("Login")] string Login,
        [property: JsonPropertyName("PasswordHash")] string PasswordHash);
}
