using System;

namespace dralaria.driver.selnora.module.api.messages;

/// <summary>
/// Error message
/// </summary>
public record ErrorMessage<T>
{
    /// <summary>
    /// Exception message
    /// </summary>
    public required T ExceptionMessage { get; set; }
}
