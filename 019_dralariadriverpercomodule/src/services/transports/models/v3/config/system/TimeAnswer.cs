/*
 * Reads a time reply, which gives both a string "answer" and a numeric "systime" object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

public record struct TimeAnswer
{
    [JsonPropertyName("answer")]
    public Answer Answer { get; set; }
    
    [JsonPropertyName("systime")]
    public Systime Systime { get; set; }
}
