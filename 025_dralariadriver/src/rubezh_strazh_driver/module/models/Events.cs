using System.Text.Json.Nodes;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;
/// <summary>
/// Событие прохода (EventPoint)
/// </summary>
public class AccessEvent : IRubezhEvent
{   /// <summary>
    /// Уникальный идентификатор события
    /// </summary>
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; }
    /// <summary>
    /// Время события в формате Unix Time (в секундах)
    /// </summary>
    [JsonProperty("timestamp", Required = Required.Always)]
    public long Timestamp { get; set; }
    /// <summary>
    /// Тип события (EventPoint)
    /// </summary>
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; }
    /// <summary>
    /// Причина события (например, EventReason_Granted, EventReason_Denied и др.)
    /// </summary>
    [JsonProperty("reason", Required = Required.Always)]
    public string Reason { get; set; }
    /// <summary>
    /// Уникальный идентификатор пользователя
    /// </summary>
    [JsonProperty("user_uuid", Required = Required.Default)]
    public string UserUuid { get; set; }
    /// <summary>
    /// Имя пользователя
    /// </summary>
    [JsonProperty("user_name", Required = Required.Default)]
    public string UserName { get; set; }
    /// <summary>
    /// Optional; left null when the payload omits it. Carries no summary, so its meaning is not
    /// fixed by this model.
    /// </summary>
    [JsonProperty("user_terra", Required = Required.Default)]
    public string UserTerra { get; set; }
    /// <summary>
    /// Номер карты пользователя
    /// </summary>
    [JsonProperty("card_code", Required = Required.Default)]
    public string CardCode { get; set; }
    /// <summary>
    /// Уникальный идентификатор точки прохода (если происходит на точке прохода — точное устройство не указывается)
    /// </summary>
    [JsonProperty("access_point_uuid", Required = Required.Default)]
    public string AccessPointUuid { get; set; }
    /// <summary>
    /// Имя точки прохода (только при _AccessPoint событиях)
    /// </summary>
    [JsonProperty("access_point_name", Required = Required.Default)]
    public string AccessPointName { get; set; }
    /// <summary>
    /// Уникальный идентификатор устройства, с которого поступило событие
    /// </summary>
    [JsonProperty("from", Required = Required.Default)]
    public string From { get; set; }
    /// <summary>
    /// Уникальный идентификатор устройства, на которое поступило событие
    /// </summary>
    [JsonProperty("to", Required = Required.Default)]
    public string To { get; set; }
}
/// <summary>
/// Событие уведомления (EventNotification)
/// </summary>
public class NotificationEvent : IRubezhEvent
{   /// <summary>
    /// Уникальный идентификатор события
    /// </summary>
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; }
    /// <summary>
    /// Время события в формате Unix Time (в секундах)
    /// </summary>
    [JsonProperty("timestamp", Required = Required.Always)]
    public long Timestamp { get; set; }
    /// <summary>
    /// Тип события (EventNotification)
    /// </summary>
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; }
    /// <summary>
    /// Причина события
    /// </summary>
    [JsonProperty("reason", Required = Required.Always)]
    public string Reason { get; set; }
    /// <summary>
    /// Уникальный идентификатор устройства-источника (controller)
    /// </summary>
    [JsonProperty("controller", Required = Required.Always)]
    public string Controller { get; set; }
    /// <summary>
    /// Тип источника сообщения
    /// </summary>
    [JsonProperty("source_type", Required = Required.Default)]
    public string SourceType { get; set; }
    /// <summary>
    /// Optional source identifier; its kind is given by SourceType. Both may be absent while
    /// Controller is always required.
    /// </summary>
    [JsonProperty("source", Required = Required.Default)]
    public string Source { get; set; }
    /// <summary>
    /// Код сообщения о неисправности
    /// </summary>
    [JsonProperty("error_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? ErrorCode { get; set; }
}
