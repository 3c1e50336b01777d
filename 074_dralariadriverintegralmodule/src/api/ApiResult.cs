namespace dralaria.driver.integral.module.api;

/// <summary>
/// The outcome of a request to the controller: whether it succeeded, the error text and code, and the answer.
/// </summary>
public class ApiResult<T>(bool isOK, string message, int code, T? result)
{
    public bool IsOK { get; } = isOK;
    public string Message { get; } = message;
    public int Code { get; } = code;
    public T? Result { get; } = result;
}
