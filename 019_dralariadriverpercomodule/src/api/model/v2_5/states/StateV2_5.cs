using dralaria.driver.perco.module.services.transports.models.v3.states;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v2_5.states;

/// <summary>
/// Состояние домена
/// </summary>
public record struct StateV2_5
{
    /// <summary>
    /// Контролёры
    /// </summary>
    [JsonPropertyName("exdev")]
    public Exdev[] Exdev { get; set; }
    /// <summary>
    /// Считыватели
    /// </summary>
    [JsonPropertyName("reader")]
    public Reader[] Reader { get; set; }
    /// <summary>
    /// Считыватели отпечатков пальцев
    /// </summary>
    [JsonPropertyName("fpreader")]
    public Fpreader[] Fpreader { get; set; }
    /// <summary>
    /// Пади
    /// </summary>
    [JsonPropertyName("pad")]
    public Pad[] Pad { get; set; }
    /// <summary>
    /// Крышка корпуса в состоянии ON?
    /// </summary>
    [JsonPropertyName("cover_on")]
    public bool CoverOn { get; set; }
    /// <summary>
    /// Включён режим IP?
    /// </summary>
    [JsonPropertyName("ip_mode")]
    public bool IpMode { get; set; }
    /// <summary>
    /// Вкюченно ip соединение по умолчанию?
    /// </summary>
    [JsonPropertyName("ip_default")]
    public bool IpDefault { get; set; }
    /// <summary>
    /// Значение питания
    /// </summary>
    [JsonPropertyName("value_suply")]
    public int ValueSuply { get; set; }
    /// <summary>
    /// Состояния памяти flash
    /// </summary>
    [JsonPropertyName("nand")]
    public bool Nand { get; set; }
    /// <summary>
    /// Доступное место на диске
    /// </summary>
    [JsonPropertyName("disk_free")]
    public int DiskFree { get; set; }
    /// <summary>
    /// Уровень журнала событий
    /// </summary>
    [JsonPropertyName("log_severity_level")]
    public int LogSeverityLevel { get; set; }
    /// <summary>
    /// Уровень журнала событий в текстовом виде
    /// </summary>
    [JsonPropertyName("log_severity_level_as_sting")]
    public string LogSeverityLevelAsSting { get; set; }
}
