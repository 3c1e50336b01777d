using System;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Типы пользователя для запроса
/// </summary>
[Flags]
public enum VerifyUserType : byte
{
    /// <summary>
    /// Нет типа пользователя
    /// </summary>
    None = 0,
    /// <summary>
    /// Сотрудник
    /// </summary>
    Staff = 1 << 0, // 1
    /// <summary>
    /// Гость
    /// </summary>
    Visitor = 1 << 1, // 2
    /// <summary>
    /// Оба типа пользователя
    /// </summary>
    StaffOrVisitor = Staff | Visitor // 3
}
