namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to cancellation or disposal.
/// </summary>
public sealed record CancellationError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the operation that was cancelled.
    /// </summary>
    public string? Operation { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="CancellationError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="operation">The operation that was cancelled.</param>
    public CancellationError(string message, string errorCode = "CANCELLED", string? operation = null)
    {
        // Unlike most of the other records, this one has no InnerException, so the originating
        // exception is not kept.
        Message = message;
        ErrorCode = errorCode;
        Operation = operation;
    }

    /// <summary>
    /// Creates an operation cancelled error.
    /// </summary>
    /// <param name="operation">The operation name.</param>
    /// <returns>A new CancellationError instance.</returns>
    public static CancellationError OperationCancelled(string? operation = null)
    {
        // The quoted operation clause is added only when a name is given. For example, "Connect"
        // gives "Operation 'Connect' was cancelled.".
        return new CancellationError($"Operation{(operation != null ? $" '{operation}'" : "")} was cancelled.", "OPERATION_CANCELLED", operation);
    }

    /// <summary>
    /// Creates a disposed error.
    /// </summary>
    /// <returns>A new CancellationError instance.</returns>
    public static CancellationError Disposed()
    {
        // OBJECT_DISPOSED shares this record with cancellation, so callers must check ErrorCode to
        // tell the two apart.
        return new CancellationError("Object has been disposed.", "OBJECT_DISPOSED");
    }
}
