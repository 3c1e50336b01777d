/*
 * Holds the string that a reply carries under "settings". SetSettingsResult embeds it under
 * "answer", and Deconstruct unpacks it positionally.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct SetSettingsAnswer
{
    [JsonPropertyName("settings")]
    public string Settings { get; set; }

    public SetSettingsAnswer(string Settings)
    {
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out string Settings)
    {
        Settings = this.Settings;
    }
}
