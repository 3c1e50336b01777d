using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Модель запроса на получение событий по интервалу
/// </summary>
public record struct GetEvents
{
    /// <summary>
    /// Команда на получение событий
    /// </summary>
    [JsonPropertyName("get")]
    public string Get => "event";

    /// <summary>
    /// Selection conditions, sent under the "event" key next to "get": "event". EventReq is a
    /// struct, so an unset Event is still written, with Limit 0 and Done 0. StartId and StopId
    /// are left out of the JSON when null, and the server then chooses the start and the range
    /// itself. Limit is sent as is, so callers must keep it at 1000 or below.
    /// </summary>
    [JsonPropertyName("event")]
    public EventReq Event { get; init; }
}

/// <summary>
/// Объект для условия выборки событий
/// </summary>
public record struct EventReq
{
    /// <summary>
    /// Максимальное количество выбираемых событий. Значение параметра не может
    /// превышать 1000
    /// </summary>
    [JsonPropertyName("limit")]
    public int Limit { get; init; }

    /// <summary>
    /// Возможные значения
    /// 0 - выбирать все события, независимо от значения параметра done (по умолчанию)
    /// 1 - выбирать только отработанные события
    /// 2 - выбирать только неотработанные события
    /// </summary>
    [JsonPropertyName("done")]
    public int Done { get; init; }

    /// <summary>
    /// Id события, с которого начинается выборка. Если значение не указано, или указанное значение некорректно,
    /// то выборка событий начнется с начала (с самого первого события, то есть Id = 1).
    /// </summary>
    [JsonPropertyName("start_id")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? StartId { get; init; }

    /// <summary>
    /// Id события, которым, рекомендуется ограничить диапазон выборки событий.
    /// Если значение не указано, или указанное значение некорректно, выборка событий не ограничена.
    /// Будет использоваться значение (стартовый Id + Limit).
    /// </summary>
    [JsonPropertyName("stop_id")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? StopId { get; init; }
}
