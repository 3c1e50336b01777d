namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Описание ошибки, полученной от шлюза Streletz
/// </summary>
public interface IStreletzError
{
    string Message { get; }
    /// <summary>
    /// ErrorCode is text, not a number, so compare it as a string.
    /// </summary>
    string ErrorCode { get; }
}
