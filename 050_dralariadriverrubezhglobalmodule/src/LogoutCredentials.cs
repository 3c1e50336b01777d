/*
 * Record holding the optional client Guid sent when logging a client out.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record LogoutCredentials([property: JsonPropertyName("ClientUID")] Guid? ClientUID);
}
