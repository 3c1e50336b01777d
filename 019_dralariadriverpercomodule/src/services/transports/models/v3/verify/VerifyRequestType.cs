using System;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Типы запроса
/// </summary>
[Flags]
public enum VerifyRequestType : byte
{
    /// <summary>
    /// Нет требования в подверждении
    /// </summary>
    None = 0,
    /// <summary>
    /// Взятие на охрану
    /// </summary>
    SetGuard = 1 << 0, // 1
    /// <summary>
    /// Снятие с охраны
    /// </summary>
    ClrGuard = 1 << 1, // 2
    /// <summary>
    /// Проход
    /// </summary>
    Pass = 1 << 2, // 4
    /// <summary>
    /// Открыть или Взять
    /// </summary>
    OpenOrGuard = SetGuard | ClrGuard, // 3
    /// <summary>
    /// Взять или Снять
    /// </summary>
    GuardOrControl = ClrGuard | Pass, // 6
    /// <summary>
    /// Открыть или Снять
    /// </summary>
    OpenOrControl = SetGuard | Pass // 5
}
