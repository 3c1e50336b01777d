namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to configuration issues.
/// </summary>
public sealed record ConfigurationError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the configuration type.
    /// </summary>
    public string? ConfigurationType { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="configurationType">The configuration type.</param>
    public ConfigurationError(string message, string errorCode = "CONFIG_ERROR", string? configurationType = null)
    {
        // ConfigurationType is optional in the constructor, but each factory below always sets it.
        Message = message;
        ErrorCode = errorCode;
        ConfigurationType = configurationType;
    }

    /// <summary>
    /// Creates a not found error.
    /// </summary>
    /// <param name="configurationType">The configuration type.</param>
    /// <returns>A new ConfigurationError instance.</returns>
    public static ConfigurationError NotFound(string configurationType)
    {
        // The same name goes into the quoted message and into ConfigurationType, so the text and
        // the property agree.
        return new ConfigurationError($"Configuration '{configurationType}' not found.", "CONFIG_NOT_FOUND", configurationType);
    }

    /// <summary>
    /// Creates an invalid format error.
    /// </summary>
    /// <param name="configurationType">The configuration type.</param>
    /// <returns>A new ConfigurationError instance.</returns>
    public static ConfigurationError InvalidFormat(string configurationType)
    {
        // The text names only the configuration, not the offending content, so the cause of the
        // format failure is not kept here.
        return new ConfigurationError($"Configuration '{configurationType}' has invalid format.", "INVALID_CONFIG_FORMAT", configurationType);
    }

    /// <summary>
    /// Creates an access denied error.
    /// </summary>
    /// <param name="configurationType">The configuration type.</param>
    /// <returns>A new ConfigurationError instance.</returns>
    public static ConfigurationError AccessDenied(string configurationType)
    {
        // CONFIG_ACCESS_DENIED is separate from the sign-in UNAUTHORIZED code, which keeps
        // settings access apart from hub access.
        return new ConfigurationError($"Access denied to configuration '{configurationType}'.", "CONFIG_ACCESS_DENIED", configurationType);
    }
}
