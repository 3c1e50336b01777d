namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to authentication issues.
/// </summary>
public sealed record AuthenticationError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the hub name (optional).
    /// </summary>
    public string? HubName { get; }

    /// <inheritdoc />
    public Exception? InnerException { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AuthenticationError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="hubName">The hub name (optional).</param>
    /// <param name="innerException">The inner exception.</param>
    public AuthenticationError(string message, string errorCode = "AUTH_ERROR", string? hubName = null, Exception? innerException = null)
    {
        // The hub name stays null when the failure is not tied to a particular hub.
        Message = message;
        ErrorCode = errorCode;
        HubName = hubName;
        InnerException = innerException;
    }

    /// <summary>
    /// Creates an invalid credentials error.
    /// </summary>
    /// <returns>A new AuthenticationError instance.</returns>
    public static AuthenticationError InvalidCredentials()
    {
        // No hub name or inner exception is attached, so this error says nothing about which
        // endpoint rejected the sign-in.
        return new AuthenticationError("Invalid username or password.", "INVALID_CREDENTIALS");
    }

    /// <summary>
    /// Creates a hub authentication failed error.
    /// </summary>
    /// <param name="hubName">The hub name.</param>
    /// <param name="ex">The inner exception.</param>
    /// <returns>A new AuthenticationError instance.</returns>
    public static AuthenticationError HubAuthFailed(string hubName, Exception ex)
    {
        // The hub name appears both in the text and in HubName, so logs and code that branches on
        // the property see the same value.
        return new AuthenticationError($"Authentication failed on hub {hubName}: {ex.Message}", "HUB_AUTH_FAILED", hubName, ex);
    }

    /// <summary>
    /// Creates an unauthorized error.
    /// </summary>
    /// <param name="hubName">The hub name (optional).</param>
    /// <returns>A new AuthenticationError instance.</returns>
    public static AuthenticationError Unauthorized(string? hubName = null)
    {
        // The hub clause is left out when the name is null. For example, "main" gives "Access
        // denied to hub main.", and null gives "Access denied.".
        return new AuthenticationError($"Access denied{(hubName != null ? $" to hub {hubName}" : "")}.", "UNAUTHORIZED", hubName);
    }
}
