/*
 * Holds the string that a JSON reply carries under "settings". GetSettingsResult embeds it under
 * "answer", and Deconstruct lets callers unpack it positionally.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSettingsAnswer
{
    [JsonPropertyName("settings")]
    public string Settings { get; set; }

    public GetSettingsAnswer(string Settings)
    {
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out string Settings)
    {
        Settings = this.Settings;
    }
}
