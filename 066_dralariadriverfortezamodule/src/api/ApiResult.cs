namespace dralaria.driver.forteza.module.api;
/// <summary>
/// Объект результата выполнения функции
/// </summary>
/// <param name="IsOK">Свойство успешного выполнения функции</param>
/// <param name="Error">Свойство ошибки выполнения функции</param>
/// <param name="ErrorCode">Свойство содержащее код ошибки выполнения функции</param>
public record ApiResult(bool IsOK, string Error, int ErrorCode = 0);
