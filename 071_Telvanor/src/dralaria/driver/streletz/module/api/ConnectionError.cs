namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to connection issues.
/// </summary>
public sealed record ConnectionError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <inheritdoc />
    public Exception? InnerException { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectionError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="innerException">The inner exception.</param>
    public ConnectionError(string message, string errorCode = "CONNECTION_ERROR", Exception? innerException = null)
    {
        // The message is stored as given; none of the constructors in these records check for null
        // or empty text.
        Message = message;
        ErrorCode = errorCode;
        InnerException = innerException;
    }

    /// <summary>
    /// Creates a not connected error.
    /// </summary>
    /// <returns>A new ConnectionError instance.</returns>
    public static ConnectionError NotConnected()
    {
        // Carries no inner exception, since this state is detected locally rather than reported by
        // a failed call.
        return new ConnectionError("Connection is not active.", "NOT_CONNECTED");
    }

    /// <summary>
    /// Creates a connection failed error with an inner exception.
    /// </summary>
    /// <param name="ex">The inner exception.</param>
    /// <returns>A new ConnectionError instance.</returns>
    public static ConnectionError ConnectionFailed(Exception ex)
    {
        // The inner message is copied into the text and the exception is kept as well, so callers
        // can read the text alone or inspect the full chain.
        return new ConnectionError($"Failed to establish connection: {ex.Message}", "CONNECTION_FAILED", ex);
    }

    /// <summary>
    /// Creates a disconnected error.
    /// </summary>
    /// <returns>A new ConnectionError instance.</returns>
    public static ConnectionError Disconnected()
    {
        // Uses the DISCONNECTED code, which separates a lost connection from one that never came
        // up (CONNECTION_FAILED).
        return new ConnectionError("Connection was unexpectedly disconnected.", "DISCONNECTED");
    }
}
