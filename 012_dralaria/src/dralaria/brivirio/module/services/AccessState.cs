namespace dralaria.brivirio.module.services;

/// <summary>
/// Результат запроса доступа
/// </summary>
public enum AccessState
{
    /// <summary>
    /// Only success value; every other member is a reason for refusal.
    /// </summary>
    AccessAllowed,   // Доступ разрешен
    /// <summary>
    /// Area checks come first, then level checks; the letters in the comments follow the source
    /// rule list, so some repeat.
    /// </summary>
    UserBlocked,     // 2b) Область - Пользователь заблокирован
    DateHasNotCome,  // 2c) Область - Срок действия карточки еще не наступил
    CardExpired,     // 2d) Область - Срок действия карточки истек
    WrongAccessPoint,// 2e) Область - Точка доступа не входит в область действия пользователя
    WrongTimezone,   // 2f) Область - Текущий день и время вне задаваемого пользователю расписания
    NeverLevel,      // 2d) Уровень - Срок действия карточки истек
    WrongLevel,      // 2e) Уровень - Уровень доступа не входит в список уровней доступа пользователя
    NotActive,       // 2j) Уровень - Уровень доступа в данный момент не активен
    /// <summary>
    /// Checked only when passing into a zone.
    /// </summary>
    Antipassback,    // только при проходе в зону
}
