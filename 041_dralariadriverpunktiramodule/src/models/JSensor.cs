using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// JSON модель состояния исполнительного устройства (датчика) Пунктир-А.
/// </summary>
/// <param name="Addr">Адрес датчика</param>
/// <param name="Connect">1 — связь есть, 0 — нет</param>
/// <param name="Status">1 — тревога, 0 — норма</param>
/// <param name="Faults">1 — есть неисправность / не поставлен на охрану, 0 — норма</param>
public record JSensor(
    [property: JsonPropertyName("addr")]
    int Addr,

    [property: JsonPropertyName("connect")]
    int Connect,

    [property: JsonPropertyName("status")]
    int Status,

    [property: JsonPropertyName("faults")]
    int Faults);
