using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы Интеграла
/// </summary>
public enum IntegralEventType
{
    /// <summary>
    /// Неизвестно событие.
    /// </summary>
    Unknown,
    /// <summary>
    /// Система контроля доступа.
    /// </summary>
    AccessControl,
    /// <summary>
    /// Система пожарной автоматики.
    /// </summary>
    FireAlarm,
    /// <summary>
    /// Система газового анализа.
    /// </summary>
    GasAnalysis,
    /// <summary>
    /// Система интроскопии.
    /// </summary>
    Introscopy,
    /// <summary>
    /// Система досмотра на выявление металлических предметов.
    /// </summary>
    MetalDetector,
    /// <summary>
    /// Система нейтронного каротажа.
    /// </summary>
    NeutronProbing,
    /// <summary>
    /// Система радиационного контроля.
    /// </summary>
    RadiationMonitoring,
    /// <summary>
    /// Система выявления паровых и озоновых сигареток и сигар.
    /// </summary>
    SteamDetector,
    /// <summary>
    /// Система видео наблюдения.
    /// </summary>
    [EnumMember(Value = "EVENT6")]
    [Description("Event.VSS")]
    VideoSurveilance,
    /// <summary>
    /// Система автомобильного контроля.
    /// </summary>
    [EnumMember(Value = "EVENT17")]
    [Description("Event.VI")]
    VehicleInspection
}
