using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access
{
    /// <summary>
    /// UID result
    /// </summary>
    /// <param name="Answer">Result</param>
    /// <param name="Uid">Uid</param>
    public record struct UidResult(
        [property: JsonPropertyName("answer")] UidAnswer Answer,
        [property: JsonPropertyName("uid")] Uid Uid
    );
}
