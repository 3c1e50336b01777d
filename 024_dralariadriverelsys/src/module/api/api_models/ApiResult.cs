using System.Text.Json;


namespace dralaria.driver.elsys.module.api.api_models;

/// <summary>
/// Request outcome without data. Error is empty on success.
/// </summary>
public readonly record struct ApiResult
{
    /// <summary>
    /// Флаг успешного выполнения запроса. Должен быть <see langword="true"/>, если <see cref="Error"/> пустая строка
    /// </summary>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Описание ошибки
    /// </summary>
    public string Error { get; init; }

    /// <summary>
    /// Private so that results are built only through Success or Fail.
    /// </summary>
    private ApiResult(bool isSuccess, string error = "")
    {
        IsSuccess = isSuccess;
        Error = error;
    }

    /// <summary>
    /// Создает успешный ответ
    /// </summary>
    /// <returns></returns>
    public static ApiResult Success()
    {
        return new ApiResult(true);
    }

    /// <summary>
    /// Создает проваленный ответ
    /// </summary>
    /// <param name="description"></param>
    /// <returns></returns>
    public static ApiResult Fail(string description = "")
    {
        return new ApiResult(false, description);
    }
}




/// <summary>
/// Request outcome with data. Fail leaves Result at its default.
/// </summary>
public readonly record struct ApiResult<T>
{
    /// <summary>
    /// Флаг успешного выполнения запроса. Должен быть <see langword="true"/>, если <see cref="Error"/> - пустая строка
    /// </summary>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Результат выполнения запроса (при ошибке должен равняться <see langword="null"/>)
    /// </summary>
    public T? Result { get; init; }

    /// <summary>
    /// Описание ошибки
    /// </summary>
    public string Error { get; init; }



    private ApiResult(bool isSuccess, T? result, string error = "")
    {
        IsSuccess = isSuccess;
        Result = result;
        Error = error;
    }

    /// <summary>
    /// Создает успешный ответ
    /// </summary>
    /// <returns></returns>
    public static ApiResult<T> Success(T data)
    {
        return new ApiResult<T>(true, data);
    }

    /// <summary>
    /// Создает проваленный ответ
    /// </summary>
    /// <param name="description"></param>
    /// <returns></returns>
    public static ApiResult<T> Fail(string description = "")
    {
        return new ApiResult<T>(false, default, description);
    }
}
