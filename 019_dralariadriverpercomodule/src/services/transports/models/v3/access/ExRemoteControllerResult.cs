/*
 * Models a reply that carries "exdev_dir" twice: as a plain string inside answer and as full
 * controller settings at the top level.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;
public record struct ExRemoteControllerAnswer (
    [property: JsonPropertyName("exdev_dir")] string ExdevDir
);
public record struct ExRemoteControllerResult (
    [property: JsonPropertyName("answer")] ExRemoteControllerAnswer Answer,
    [property: JsonPropertyName("exdev_dir")] ExRemoteController RemoteController
);
