/*
 * Shapes a generic JSON request from a string under "get" plus a Settings<T> wrapper, so it
 * serializes as {"get": ..., "settings": {"settings": data}}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSettingsMessage<T>
{
    /// <summary>
    /// The property is named Set in C#, but it is written and read under the JSON key "get".
    /// </summary>
    [JsonPropertyName("get")]
    public string Set { get; set; }

    [JsonPropertyName("settings")]
    public Settings<T> Settings { get; set; }

    public GetSettingsMessage(string Set, Settings<T> Settings)
    {
        this.Set = Set;
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out string Set, out Settings<T> Settings)
    {
        Set = this.Set;
        Settings = this.Settings;
    }
}
