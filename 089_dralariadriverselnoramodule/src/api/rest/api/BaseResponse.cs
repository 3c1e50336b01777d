namespace dralaria.driver.selnora.module.api.rest.api;

/// <summary>
/// The server's error: absent on success, its code and text when a request is refused.
/// </summary>
public record ResponseStatus
{
    public string ErrorCode { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
}

/// <summary>
/// Base of the server's answers, which carry the error of a refused request.
/// </summary>
public record BaseResponse
{
    public ResponseStatus? ResponseStatus { get; set; }
}
