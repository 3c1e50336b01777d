using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth
{
    /// <summary>
    /// Answer Auth
    /// </summary>
    /// <param name="Auth">Result</param>
    public record AnswerAuth(
        [property: JsonPropertyName("auth")] string Auth
    );
}
