using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// An error response
/// </summary>
/// <param name="Message">The error message</param>
/// <param name="ErrorType">An error code</param>
/// <param name="Payload">Additional error information</param>
public record ErrorResponse(
    
    [property: JsonPropertyName("message")]
    string? Message,
    
    [property: JsonPropertyName("error_type")]
    string? ErrorType,
    
    [property: JsonPropertyName("payload")]
    object? Payload);
