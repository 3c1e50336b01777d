namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Represents a failure due to validation issues.
/// </summary>
public sealed record ValidationError : IStreletzError
{
    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public string ErrorCode { get; }

    /// <summary>
    /// Gets the field name.
    /// </summary>
    public string? FieldName { get; }

    /// <summary>
    /// Gets the invalid value.
    /// </summary>
    public object? Value { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ValidationError"/> class.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="errorCode">The error code.</param>
    /// <param name="fieldName">The field name.</param>
    /// <param name="invalidValue">The invalid value.</param>
    public ValidationError(string message, string errorCode = "VALIDATION_ERROR", string? fieldName = null, object? invalidValue = null)
    {
        // The constructor parameter invalidValue is stored in the Value property.
        Message = message;
        ErrorCode = errorCode;
        FieldName = fieldName;
        // Value is kept as an object, so a value type supplied here is boxed.
        Value = invalidValue;
    }

    /// <summary>
    /// Creates a required field error.
    /// </summary>
    /// <param name="fieldName">The field name.</param>
    /// <returns>A new ValidationError instance.</returns>
    public static ValidationError Required(string fieldName)
    {
        // No value is attached, since a missing field has no value to report.
        return new ValidationError($"Field '{fieldName}' is required.", "FIELD_REQUIRED", fieldName);
    }

    /// <summary>
    /// Creates an invalid value error.
    /// </summary>
    /// <param name="fieldName">The field name.</param>
    /// <param name="value">The invalid value.</param>
    /// <param name="reason">The reason for invalidity.</param>
    /// <returns>A new ValidationError instance.</returns>
    public static ValidationError InvalidValue(string fieldName, object? value, string reason)
    {
        // The value is stored but left out of the text; only the reason is shown.
        return new ValidationError($"Invalid value for field '{fieldName}': {reason}", "INVALID_FIELD_VALUE", fieldName, value);
    }

    /// <summary>
    /// Creates an out of range error.
    /// </summary>
    /// <param name="fieldName">The field name.</param>
    /// <param name="value">The value.</param>
    /// <param name="range">The valid range.</param>
    /// <returns>A new ValidationError instance.</returns>
    public static ValidationError OutOfRange(string fieldName, object? value, string range)
    {
        // The value is formatted into the text using its ToString, and a null value prints as
        // empty quotes.
        return new ValidationError($"Value '{value}' for field '{fieldName}' is out of range: {range}", "VALUE_OUT_OF_RANGE", fieldName, value);
    }
}
