using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

/// <summary>
/// Объект отражает состояние устройства индентификации, привязанного к контроллеру.
/// </summary>
public record struct Exdev
{
    /// <summary>
    /// Same JSON key "number" as the reader number in Verify, but this is a plain int here; nothing
    /// in this type ties it to that reader-number scheme.
    /// </summary>
    [JsonPropertyName("number")]
    public int Number { get; set; }

    /// <summary>
    /// These properties are non-nullable by type, yet a reply missing a key leaves them null after
    /// deserialization.
    /// </summary>
    [JsonPropertyName("link")]
    public string Link { get; set; }

    /// <summary>
    /// Признак ошибки подключения к контроллеру оборудования, подключенного к интерфейсному разъему.<br/>
    /// Если признак сброшен, то ошибки нет.
    /// </summary>
    [JsonPropertyName("alarm")]
    public bool Alarm { get; set; }

    /// <summary>физическое состояние датчика</summary>
    [JsonPropertyName("physical_state")]
    public string[] PhysicalState { get; set; }

    /// <summary>Массив состояний</summary>
    [JsonPropertyName("unlock_state")]
    public string[] UnlockState { get; set; }

    /// <summary>Состояние доступа</summary>
    [JsonPropertyName("access_state")]
    public string[] AccessState { get; set; }
}
