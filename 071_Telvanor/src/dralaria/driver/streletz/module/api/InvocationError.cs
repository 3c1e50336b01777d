namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to method invocation issues.
/// </summary>
public sealed record InvocationError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the method name.
    /// </summary>
    public string? MethodName { get; }

    /// <summary>
    /// Gets the hub name.
    /// </summary>
    public string? HubName { get; }

    /// <inheritdoc />
    public Exception? InnerException { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="InvocationError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="methodName">The method name.</param>
    /// <param name="hubName">The hub name.</param>
    /// <param name="innerException">The inner exception.</param>
    public InvocationError(string message, string errorCode = "INVOCATION_ERROR", string? methodName = null, string? hubName = null, Exception? innerException = null)
    {
        // Method and hub names are optional, because a parameter check can fail before any hub has
        // been chosen.
        Message = message;
        ErrorCode = errorCode;
        MethodName = methodName;
        HubName = hubName;
        InnerException = innerException;
    }

    /// <summary>
    /// Creates a method failed error.
    /// </summary>
    /// <param name="methodName">The method name.</param>
    /// <param name="hubName">The hub name.</param>
    /// <param name="ex">The inner exception.</param>
    /// <returns>A new InvocationError instance.</returns>
    public static InvocationError MethodFailed(string methodName, string hubName, Exception ex)
    {
        // Keeps the method, the hub and the cause, so a failed call can be traced to one hub
        // method.
        return new InvocationError($"Method {methodName} failed on hub {hubName}: {ex.Message}", "METHOD_FAILED", methodName, hubName, ex);
    }

    /// <summary>
    /// Creates a timeout error.
    /// </summary>
    /// <param name="methodName">The method name.</param>
    /// <param name="hubName">The hub name.</param>
    /// <returns>A new InvocationError instance.</returns>
    public static InvocationError Timeout(string methodName, string hubName)
    {
        // No inner exception is attached; the timeout is reported only through the METHOD_TIMEOUT
        // code and the names.
        return new InvocationError($"Method {methodName} timed out on hub {hubName}.", "METHOD_TIMEOUT", methodName, hubName);
    }

    /// <summary>
    /// Creates an invalid parameters error.
    /// </summary>
    /// <param name="methodName">The method name.</param>
    /// <param name="reason">The reason for invalid parameters.</param>
    /// <returns>A new InvocationError instance.</returns>
    public static InvocationError InvalidParameters(string methodName, string reason)
    {
        // HubName stays null, which marks the failure as a local parameter check before the call
        // was sent.
        return new InvocationError($"Invalid parameters for method {methodName}: {reason}", "INVALID_PARAMETERS", methodName);
    }
}
