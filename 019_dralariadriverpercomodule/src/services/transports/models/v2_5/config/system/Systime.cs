/*
 * Shapes systime JSON. TimeAnswer reads a reply holding an "answer" object and a numeric "time".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.system;

public record struct Systime
{
    [JsonPropertyName("time")]
    public ulong Time { get; set; }
}

public record struct Answer
{
    [JsonPropertyName("systime")]
    public string Systime { get; set; }
}

public record struct TimeAnswer
{
    [JsonPropertyName("answer")]
    public Answer Answer { get; set; }

    [JsonPropertyName("systime")]
    public Systime Systime { get; set; }
}

public record struct TimeSet
{
    /// <summary>
    /// Being get-only, this always serializes as "systime" and is skipped when deserializing.
    /// </summary>
    [JsonPropertyName("set")]
    public string Set { get => "systime"; }

    [JsonPropertyName("systime")]
    public Systime Systime { get; set; }
}
