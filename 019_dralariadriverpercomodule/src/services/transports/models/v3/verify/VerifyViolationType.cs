using System;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Типы нарушения временного и параметрического прав для запроса
/// </summary>
[Flags]
public enum VerifyViolationType : byte
{
    /// <summary>
    /// Нет типа нарушений
    /// </summary>
    None = 0,
    /// <summary>
    /// Нарушения по времени
    /// </summary>
    TimeViolation = 1 << 0, // 1
    /// <summary>
    /// Нарушения по месту
    /// </summary>
    PlaceViolation = 1 << 1, // 2
    /// <summary>
    /// Нарушения по времени или по месту
    /// </summary>
    TimeOrPlaceViolation = TimeViolation | PlaceViolation // 3
}
