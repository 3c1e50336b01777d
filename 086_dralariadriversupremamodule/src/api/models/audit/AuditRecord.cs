/*
 * One audit row. Its JSON keys are upper case, and every value, including DATE, is kept as an
 * unparsed string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.audit;

public class AuditRecord
{
    [JsonPropertyName("USRID")]
    public string? USRID { get; set; }

    [JsonPropertyName("DATE")]
    public string? DATE { get; set; }

    [JsonPropertyName("METHOD")]
    public string? METHOD { get; set; }

    [JsonPropertyName("TARGET")]
    public string? TARGET { get; set; }

    [JsonPropertyName("CONTENT")]
    public string? CONTENT { get; set; }
}
