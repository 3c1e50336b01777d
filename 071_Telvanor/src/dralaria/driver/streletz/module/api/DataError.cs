namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to data issues.
/// </summary>
public sealed record DataError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the data type.
    /// </summary>
    public string? DataType { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="dataType">The data type.</param>
    public DataError(string message, string errorCode = "DATA_ERROR", string? dataType = null)
    {
        // No inner exception is kept, so every factory here loses the originating exception
        // object.
        Message = message;
        ErrorCode = errorCode;
        DataType = dataType;
    }

    /// <summary>
    /// Creates a not found error.
    /// </summary>
    /// <param name="dataType">The data type.</param>
    /// <param name="identifier">The identifier.</param>
    /// <returns>A new DataError instance.</returns>
    public static DataError NotFound(string dataType, string identifier)
    {
        // The identifier is used only in the message text; DataType is kept but the identifier is
        // not stored as a property.
        return new DataError($"{dataType} with identifier '{identifier}' not found.", "DATA_NOT_FOUND", dataType);
    }

    /// <summary>
    /// Creates an invalid format error.
    /// </summary>
    /// <param name="dataType">The data type.</param>
    /// <returns>A new DataError instance.</returns>
    public static DataError InvalidFormat(string dataType)
    {
        // Only the data type is reported; the rejected value itself is not kept.
        return new DataError($"Invalid format for {dataType}.", "INVALID_DATA_FORMAT", dataType);
    }

    /// <summary>
    /// Creates a processing failed error.
    /// </summary>
    /// <param name="dataType">The data type.</param>
    /// <param name="ex">The exception whose message is included.</param>
    /// <returns>A new DataError instance.</returns>
    public static DataError ProcessingFailed(string dataType, Exception ex)
    {
        // Only ex.Message is copied into the text, so the stack trace and exception type of the
        // cause are lost.
        return new DataError($"Failed to process {dataType}: {ex.Message}", "DATA_PROCESSING_FAILED", dataType);
    }
}
