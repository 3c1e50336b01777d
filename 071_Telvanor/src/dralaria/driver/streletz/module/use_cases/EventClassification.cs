namespace dralaria.driver.streletz.module.use_cases;

/// <summary>
/// Представляет категории классификации событий, каждая из которых указывает
/// на конкретное происшествие или статус, важный для разных частей системы.
/// </summary>
internal enum EventClassification
{
    /// <summary>
    /// Values follow declaration order because none are given explicitly. Inserting a member shifts
    /// every later value, and each alarm kind sits next to its Restored pair.
    /// </summary>
    PanicAlarm,
    PanicAlarmRestored,

    SecurityAlarm,
    SecurityAlarmRestored,

    FireAlarm,
    FireAlarmRestored,
    TechnologicalAlarm,
    TechnologicalAlarmRestored,

    SystemArmed,
    SystemDisarmed,

    AccessControl,
    Communication,
    DeviceFault,
    SystemInformation
}
