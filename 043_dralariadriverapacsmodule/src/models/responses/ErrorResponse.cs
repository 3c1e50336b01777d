/*
 * Maps an error body's errCode and errText fields onto ErrorCode and ErrorText.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.responses;

public class ErrorResponse
{
    [JsonPropertyName("errCode")]
    public int ErrorCode { get; set; }

    [JsonPropertyName("errText")]
    public string ErrorText { get; set; }
}
