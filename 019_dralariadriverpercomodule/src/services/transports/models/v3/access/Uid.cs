using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access
{

    /// <summary>
    /// Uid
    /// </summary>
    /// <param name="UserAcct">User account</param>
    public record struct Uid(
        [property: JsonPropertyName("user_acct")] string UserAcct,
        [property: JsonPropertyName("value")] string Value
    );
}
