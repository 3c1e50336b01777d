using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access
{
    /// <summary>
    /// Uid answer
    /// </summary>
    /// <param name="Uid">Uid</param>
    public record struct UidAnswer(
        [property: JsonPropertyName("uid")] string Uid
    );
}
