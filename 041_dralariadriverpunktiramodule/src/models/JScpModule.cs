using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// JSON модель состояния модуля состояния шлейфов (МСШ) Пунктир-А.
/// </summary>
/// <param name="Addr">Адрес МСШ</param>
/// <param name="Connect">1 — связь есть, 0 — нет</param>
/// <param name="Status">Состояние шлейфа</param>
/// <param name="Faults">1 — есть неисправность / не поставлен на охрану, 0 — норма</param>
public record JScpModule(
    [property: JsonPropertyName("addr")]
    int Addr,

    [property: JsonPropertyName("connect")]
    int Connect,

    [property: JsonPropertyName("status")]
    int Status,

    [property: JsonPropertyName("faults")]
    int Faults);
