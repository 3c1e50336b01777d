/*
 * Pairs a set command string with controller settings serialized under "exdev_dir".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;
public record struct ExRemoteControllerMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("exdev_dir")] ExRemoteController Device
);
