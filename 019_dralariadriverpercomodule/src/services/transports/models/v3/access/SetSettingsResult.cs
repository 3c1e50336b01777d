/*
 * Models a generic JSON reply that pairs a SetSettingsAnswer under "answer" with the Settings<T>
 * payload under "settings". It mirrors GetSettingsResult<T>, but its answer is a
 * SetSettingsAnswer.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct SetSettingsResult<T>
{
    [JsonPropertyName("answer")]
    public SetSettingsAnswer Answer { get; set; }

    [JsonPropertyName("settings")]
    public Settings<T> Settings { get; set; }

    public SetSettingsResult(SetSettingsAnswer Answer, Settings<T> Settings)
    {
        this.Answer = Answer;
        this.Settings = Settings;
    }

    public readonly void Deconstruct(out SetSettingsAnswer Answer, out Settings<T> Settings)
    {
        Answer = this.Answer;
        Settings = this.Settings;
    }
}
