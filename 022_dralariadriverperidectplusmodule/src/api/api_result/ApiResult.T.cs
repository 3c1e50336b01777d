namespace dralaria.driver.peridect_plus.module.api.api_result;

/// <summary>
/// Генерическая структура результата выполнения операции. В некоторых случаях может возвращать данные, в других
/// только информацию об успешности выполнения.
/// Для структур данных используется другой класс, в котором объединены структуры данных и состояния.
/// </summary>
/// <param name="Success">Признак успешного выполнения</param>
/// <param name="Data">Произвольные данные результата выполнения верхнего уровня</param>
/// <param name="Error">Описание ошибки</param>
/// <param name="ErrorCode">0 - OK, остальное - ошибка</param>
/// <typeparam name="T">Произвольный класс, описывающий структуру данных</typeparam>
public readonly record struct ApiResult<T>(bool Success, T? Data, string? Error = "", int ErrorCode = default);
