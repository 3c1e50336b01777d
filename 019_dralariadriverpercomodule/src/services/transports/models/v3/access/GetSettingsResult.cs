/*
 * Models a generic JSON reply that keeps a GetSettingsAnswer under "answer" next to a Settings<T>
 * under "settings", so one value carries both the reply string and the typed payload.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSettingsResult<T>
{
    [JsonPropertyName("answer")]
    public GetSettingsAnswer Answer { get; set; }

    [JsonPropertyName("settings")]
    public Settings<T> Settings { get; set; }

    public GetSettingsResult(GetSettingsAnswer Answer, Settings<T> Settings)
    {
        this.Answer = Answer;
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out GetSettingsAnswer Answer, out Settings<T> Settings)
    {
        Answer = this.Answer;
        Settings = this.Settings;
    }
}
