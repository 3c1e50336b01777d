using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// JSON модель состояния контроллера Пунктир-А.
/// </summary>
/// <param name="IpAddr">Сетевой адрес контроллера</param>
/// <param name="LineAddr">Адрес сторожевого шлейфа</param>
/// <param name="Connect">1 — связь есть, 0 — нет</param>
/// <param name="Loop1">Состояние ШС (0..40), null если не опрошен</param>
/// <param name="Loop2">Состояние ШС2 (0..40), null если не опрошен</param>
/// <param name="Relay1">0 — реле выключено, 1 — включено</param>
/// <param name="Relay2">0 — реле выключено, 1 — включено</param>
/// <param name="Faults">1 — есть неисправность / не поставлен на охрану, 0 — норма</param>
public record JController(
    [property: JsonPropertyName("ip_addr")]
    long IpAddr,

    [property: JsonPropertyName("line_addr")]
    int LineAddr,

    [property: JsonPropertyName("connect")]
    int Connect,

    [property: JsonPropertyName("loop1")]
    int? Loop1,

    [property: JsonPropertyName("loop2")]
    int? Loop2,

    [property: JsonPropertyName("relay1")]
    int Relay1,

    [property: JsonPropertyName("relay2")]
    int Relay2,

    [property: JsonPropertyName("faults")]
    int Faults);
