using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth
{
    /// <summary>
    /// Auth Result
    /// </summary>
    /// <param name="Answer">Answer</param>
    public record AuthResult(
        [property: JsonPropertyName("answer")] AnswerAuth Answer
    );
}
