using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// Encapsulates a device command
/// </summary>
/// <param name="CircleId">The id of the circle to send the command to</param>
/// <param name="DeviceId">The id of the device to send the command to</param>
/// <param name="CommandName">The name of the command to send</param>
/// <param name="InArgs">Input arguments for the command, syntax assumes to be JSON</param>
public record CommandRequest(
    [property: JsonPropertyName("circle_id")]
    string CircleId,
    
    [property: JsonPropertyName("device_id")]
    int DeviceId,

    [property: JsonPropertyName("command_name")]
    string CommandName,
    
    [property: JsonPropertyName("in_args")]
    object?[] InArgs);
