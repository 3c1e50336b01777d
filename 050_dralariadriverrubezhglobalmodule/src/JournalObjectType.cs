using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описатель типа JournalObjectType
/// </summary>
public enum JournalObjectType
{
    /// <summary>
    /// Нет
    /// </summary>
    [Description("Нет")]
    Nope,

    /// <summary>
    /// Все устройства
    /// </summary>
    [Description("Все устройства")]
    All,

    /// <summary>
    /// Все пожарные зоны
    /// </summary>
    [Description("Все пожарные зоны")]
    AllFireZones,

    /// <summary>
    /// Все направления
    /// </summary>
    [Description("Все направления")]
    AllDirections,

    /// <summary>
    /// Все МПТ
    /// </summary>
    [Description("Все МПТ")]
    AllMpt,

    /// <summary>
    /// Все насосные станции
    /// </summary>
    [Description("Все насосные станции")]
    AllPumpingStations,

    /// <summary>
    /// Все задержки
    /// </summary>
    [Description("Все задержки")]
    AllDelays,

    /// <summary>
    /// ПИМ
    /// </summary>
    [Description("ПИМ")]
    PIM,

    /// <summary>
    /// Все охранные зоны
    /// </summary>
    [Description("Все охранные зоны")]
    AllZones,

    /// <summary>
    /// Все точки доступа
    /// </summary>
    [Description("Все точки доступа")]
    AllAccessPoints,

    /// <summary>
    /// Канал Rvi Operator
    /// </summary>
    [Description("Канал Rvi Operator")]
    RviOperator,

    /// <summary>
    /// Пользователи прибора
    /// </summary>
    [Description("Пользователи прибора")]
    Users,

    /// <summary>
    /// Все зоны СКД
    /// </summary>
    [Description("Все зоны СКД")]
    AllSkdZones,

    /// <summary>
    /// Сотрудники
    /// </summary>
    [Description("Сотрудники")]
    Employees,

    /// <summary>
    /// Пропуски
    /// </summary>
    [Description("Пропуски")]
    Passes = 16,

    /// <summary>
    /// Шаблоны пропусков
    /// </summary>
    [Description("Шаблоны пропусков")]
    PassTemplates,

    /// <summary>
    /// Шаблоны доступа
    /// </summary>
    [Description("Шаблоны доступа")]
    AccessTemplates,

    /// <summary>
    /// Организации
    /// </summary>
    [Description("Организации")]
    Organization,

    /// <summary>
    /// Дневные графики
    /// </summary>
    [Description("Дневные графики")]
    DailySchedules,

    /// <summary>
    /// Графики работы
    /// </summary>
    [Description("Графики работы")]
    WorkSchedules,

    /// <summary>
    /// Графики работы сотрудников
    /// </summary>
    [Description("Графики работы сотрудников")]
    EmployeeWorkSchedules,

    /// <summary>
    /// Праздничные дни
    /// </summary>
    [Description("Праздничные дни")]
    Holidays,

    /// <summary>
    /// Поля
    /// </summary>
    [Description("Поля")]
    Fields,

    /// <summary>
    /// Дневной график ГК
    /// </summary>
    [Description("Дневной график ГК")]
    DailyScheduleGK,

    /// <summary>
    /// График ГК
    /// </summary>
    [Description("График ГК")]
    ScheduleGK
}
