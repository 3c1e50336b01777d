using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Модель события PERCo-Web
/// </summary>
public record struct EventV3
{
    /// <summary>
    /// Идентификатор события
    /// </summary>
    [JsonPropertyName("id")]
    public int Id { get; set; }

    /// <summary>
    /// Время регистрации события с начала эпохи Unix (1.01.1970 00:00:00 - local time)
    /// Для правильного определения времени должны быть установлены дата и время PERCO-Web и других устройств системы.
    /// </summary>
    [JsonPropertyName("date")]
    public int Date { get; set; }

    /// <summary>
    /// Код <see cref="EventType"/> события
    /// </summary>
    [JsonPropertyName("code")]
    public int Code { get; set; }

    /// <summary>
    /// Нарушение по времени
    /// </summary>
    [JsonPropertyName("time_violation")]
    public string? TimeViolation { get; set; }

    /// <summary>
    /// Нарушение по месту
    /// </summary>
    [JsonPropertyName("place_violation")]
    public string? PlaceViolation { get; set; }

    /// <summary>
    /// Категория события
    /// </summary>
    [JsonPropertyName("category")]
    public int Category { get; set; }

    /// <summary>
    /// Порядковый номер события. Соответствует индикации № на панели контроллера (exceptions панели ACM2-10).
    /// </summary>
    [JsonPropertyName("number")]
    public int Number { get; set; }

    /// <summary>
    /// Направление прохода: 1 - вход, 0 - выход
    /// </summary>
    [JsonPropertyName("dir")]
    public int? Dir { get; set; }

    /// <summary>
    /// Используемый способ подтверждения личности
    /// </summary>
    [JsonPropertyName("confirmation")]
    public string? Confirmation { get; set; }

    /// <summary>
    /// Используемый способ верификации
    /// </summary>
    [JsonPropertyName("verification")]
    public string? Verification { get; set; }

    /// <summary>
    /// Идентификатор карты, МАС/IP-адрес, идентификатор считывателя
    /// </summary>
    [JsonPropertyName("card")]
    public string? Card { get; set; }

    /// <summary>
    /// Идентификатор сотрудника в системе PERCo-Web
    /// </summary>
    [JsonPropertyName("uid")]
    public string? Uid { get; set; }

    /// <summary>
    /// Дополнительная метка
    /// </summary>
    [JsonPropertyName("uid_confirm1")]
    public string? UidConfirm1 { get; set; }

    /// <summary>
    /// Дополнительная метка
    /// </summary>
    [JsonPropertyName("uid_confirm2")]
    public string? UidConfirm2 { get; set; }

    /// <summary>
    /// Тип пользователя
    /// </summary>
    [JsonPropertyName("user_type")]
    public string? UserType { get; set; }

    /// <summary>
    /// Причина, из-за которой события является тревожным, для других событий значения не имеет.
    /// </summary>
    [JsonPropertyName("reason")]
    public string? Reason { get; set; }

    /// <summary>
    /// События, помеченные как отработанные
    /// </summary>
    [JsonPropertyName("done")]
    public bool Done { get; set; }
}
