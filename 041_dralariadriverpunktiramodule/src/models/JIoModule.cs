using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// JSON модель состояния расширителя-модуля ввода-вывода (РМВ) Пунктир-А.
/// </summary>
/// <param name="Addr">Адрес РМВ</param>
/// <param name="Connect">1 — связь есть, 0 — нет</param>
/// <param name="Loop1">Состояние ШС (0..40), null если не опрошен</param>
/// <param name="Loop2">Состояние ШС2 (0..40), null если не опрошен</param>
/// <param name="Relay1">0 — реле выключено, 1 — включено</param>
/// <param name="Faults">1 — есть неисправность / не поставлен на охрану, 0 — норма</param>
public record JIoModule(
    [property: JsonPropertyName("addr")]
    int Addr,

    [property: JsonPropertyName("connect")]
    int Connect,

    [property: JsonPropertyName("loop1")]
    int? Loop1,

    [property: JsonPropertyName("loop2")]
    int? Loop2,

    [property: JsonPropertyName("relay1")]
    int Relay1,

    [property: JsonPropertyName("faults")]
    int Faults);
