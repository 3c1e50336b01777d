using dralaria.driver.perco.module.services.transports.models.v3.verify;

namespace dralaria.driver.perco.module.services.transports.models.v3.extensions;

/// <summary>
/// Методы расширения для <see cref="VerifyAcmType"/>, <see cref="VerifyRequestType"/> и <see cref="VerifyUserType"/>
/// </summary>
internal static class verify_extensions
{
    /// <summary>
    /// Возвращает строку для указанного <paramref name="value"/>
    /// </summary>
    /// <param name="value">Действие</param>
    /// <returns>Строка для типа действия верификации</returns>
    public static string? AsString(this VerifyAcmType value) => value switch
    {
        VerifyAcmType.Open => "open",
        VerifyAcmType.Guard => "guard",
        VerifyAcmType.Control => "control",
        _ => null
    };

    /// <summary>
    /// Возвращает строку для указанного типа запроса на верификацию
    /// </summary>
    /// <param name="value">Тип запроса</param>
    /// <returns>Строка для типа запроса верификацию</returns>
    public static string? AsString(this VerifyRequestType value) => value switch
    {
        VerifyRequestType.SetGuard => "set_guard",
        VerifyRequestType.ClrGuard => "clr_guard",
        VerifyRequestType.Pass => "pass",
        _ => null
    };

    /// <summary>
    /// Возвращает строку для указанного типа верификации
    /// </summary>
    /// <param name="value">Тип верификации</param>
    /// <returns>Строка для типа верификации</returns>
    public static string? AsString(this VerifyUserType value) => value switch
    {
        VerifyUserType.Staff => "staff",
        VerifyUserType.Visitor => "visitor",
        _ => null
    };
}
