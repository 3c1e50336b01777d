using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы видео наблюдения
/// </summary>
public enum IntegralVideoSurveillanceSystemTypeEvent
{
    /// <summary>
    /// Авторизация.
    /// </summary>
    [EnumMember(Value = "EVENTAUTHORIZATION")]
    [Description("Event.Authorization")]
    Authorization,
    /// <summary>
    /// Подключение камеры.
    /// </summary>
    [EnumMember(Value = "EVENTCHANNELCONNECT")]
    [Description("Event.ChannelConnect")]
    ChannelConnect,
    /// <summary>
    /// Пропажа сигнала с камеры.
    /// </summary>
    [EnumMember(Value = "EVENTCHANNELDISCONNECT")]
    [Description("Event.ChannelDisconnect")]
    ChannelDisconnect,
    /// <summary>
    /// Запрос на копирование базы данных.
    /// </summary>
    [EnumMember(Value = "EVENTCOPYDBRECORDREQUEST")]
    [Description("Event.CopyDBRecordRequest")]
    CopyDBRecordRequest,
    /// <summary>
    /// Запрос на удаление записи.
    /// </summary>
    [EnumMember(Value = "EVENTDELETERECORDREQUEST")]
    [Description("Event.DeleteRecordRequest")]
    DeleteRecordRequest,
    /// <summary>
    /// Запрос на редактирование базы данных.
    /// </summary>
    [EnumMember(Value = "EVENTEDITDBRECORDREQUEST")]
    [Description("Event.EditDBRecordRequest")]
    EditDBRecordRequest,
    /// <summary>
    /// Срабатывание детектора движения.
    /// </summary>
    [EnumMember(Value = "EVENTMOTIONDETECTORTRIGGER")]
    [Description("Event.MotionDetectorTrigger")]
    MotionDetectorTrigger,
    /// <summary>
    /// Запрос на чтение записи.
    /// </summary>
    [EnumMember(Value = "EVENTREADRECORDREQUEST")]
    [Description("Event.ReadRecordRequest")]
    ReadRecordRequest,
    /// <summary>
    /// Выключение записи.
    /// </summary>
    [EnumMember(Value = "EVENTRECORDTURNOFF")]
    [Description("Event.RecordTurnOff")]
    RecordTurnOff,
    /// <summary>
    /// Включение записи.
    /// </summary>
    [EnumMember(Value = "EVENTRECORDTURNON")]
    [Description("Event.RecordTurnOn")]
    RecordTurnOn,
    /// <summary>
    /// Выключение сервера.
    /// </summary>
    [EnumMember(Value = "EVENTSERVERPOWEROFF")]
    [Description("Event.ServerPowerOff")]
    ServerPowerOff,
    /// <summary>
    /// Включение сервера.
    /// </summary>
    [EnumMember(Value = "EVENTSERVERPOWERON")]
    [Description("Event.ServerPowerOn")]
    ServerPowerOn,
}
