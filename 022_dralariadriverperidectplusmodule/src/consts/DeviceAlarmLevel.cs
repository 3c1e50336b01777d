namespace dralaria.driver.peridect_plus.module.consts;

/// <summary>
/// Уровни тревоги датчика
/// </summary>
enum DeviceAlarmLevel: byte
{
    /// <summary>
    /// Values start at one, so a zero byte matches no named level.
    /// </summary>
    NORMAL = 1,
    ALARM_CONFIRMED = 2,
    ALARM_INACTIVE = 3,
    ALARM = 4
}
