using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// A device command response
/// </summary>
/// <param name="Request">The originating request</param>
/// <param name="OutArg">Output arguments, syntax assumes to be JSON</param>
public record CommandResponse(
    [property: JsonPropertyName("request")]
    CommandRequest Request,
    
    [property: JsonPropertyName("out_arg")]
    object?[] OutArg);
