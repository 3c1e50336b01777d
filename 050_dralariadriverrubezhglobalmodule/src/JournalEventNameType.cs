using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описатель типа JournalEventNameType
/// </summary>
public enum JournalEventNameType
{
    /// <summary>
    /// NULL
    /// </summary>
    [Description("NULL")]
    Type_0 = 20000000,

    /// <summary>
    /// Неизвестное событие
    /// </summary>
    [Description("Неизвестное событие")]
    Type_1 = 20000001,

    /// <summary>
    /// Подтверждение тревоги
    /// </summary>
    [Description("Подтверждение тревоги")]
    Type_2 = 20000002,

    /// <summary>
    /// Вход пользователя в систему
    /// </summary>
    [Description("Вход пользователя в систему")]
    Type_3 = 20000003,

    /// <summary>
    /// Выход пользователя из системы
    /// </summary>
    [Description("Выход пользователя из системы")]
    Type_4 = 20000004,

    /// <summary>
    /// Отключение неактивного пользователя из системы
    /// </summary>
    [Description("Отключение неактивного пользователя из системы")]
    Type_5 = 20000005,

    /// <summary>
    /// Отсутствует лицензия
    /// </summary>
    [Description("Отсутствует лицензия")]
    Type_6 = 20000008,

    /// <summary>
    /// Лицензия обнаружена
    /// </summary>
    [Description("Лицензия обнаружена")]
    Type_7 = 20000009,

    /// <summary>
    /// Отмена операции
    /// </summary>
    [Description("Отмена операции")]
    Type_8 = 20000011,

    /// <summary>
    /// Сообщение автоматизации
    /// </summary>
    [Description("Сообщение автоматизации")]
    Type_9 = 20000012,

    /// <summary>
    /// рименение конфигурации
    /// </summary>
    [Description("рименение конфигурации")]
    Type_10 = 20000032
}
