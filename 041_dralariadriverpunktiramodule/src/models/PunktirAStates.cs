using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

/// <summary>
/// Состояние СКУД
/// </summary>
public record PunktirAStates(
    /// <summary>
    /// Тип состояния
    /// </summary>
    [property: JsonPropertyName("doc_type")]
    string DocType,
    
    /// <summary>
    /// Guid конфигурации
    /// </summary>
    [property: JsonPropertyName("config_guid")]
    string ConfigGuid,
    /// <summary>
    /// Список состояний сегментов
    /// </summary>
    [property: JsonPropertyName("segments")]
    IReadOnlyCollection<JSecuritySegment> SecuritySegments
);

/// <summary>
/// Общее состояние устройств сегмента
/// </summary>
public record JSecuritySegment(
    /// <summary>
    /// Адрес сегмента
    /// </summary>
    [property: JsonPropertyName("addr")]
    int Addr,
    /// <summary>
    /// Состояние контроллеров
    /// </summary>
    [property: JsonPropertyName("controllers")]
    IReadOnlyCollection<JController> Controllers,
    /// <summary>
    /// Состояние сенсоров
    /// </summary>
    [property: JsonPropertyName("sensor_modules")]
    IReadOnlyCollection<JSensor> Sensors,
    /// <summary>
    /// Состояние IO модулей
    /// </summary>
    [property: JsonPropertyName("io_modules")]
    IReadOnlyCollection<JIoModule> IoModules,
    /// <summary>
    /// Состояние SCP модулей
    /// </summary>
    [property: JsonPropertyName("scp_modules")]
    IReadOnlyCollection<JScpModule> ScpModules,
    /// <summary>
    /// Состояние релейных модулей
    /// </summary>
    [property: JsonPropertyName("relay_modules")]
    IReadOnlyCollection<JRelayModule> RelayModules
);
