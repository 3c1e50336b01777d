using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth
{
    /// <summary>
    /// Authentication
    /// </summary>
    /// <param name="Hash">Hash</param>
    public record Auth([property: JsonPropertyName("hash")] string Hash);
}
