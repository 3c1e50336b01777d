/*
 * Immutable shape of a configuration reply read by System.Text.Json, bundling one project, a
 * status, the active project and lists of devices, regions, subsystems and scenarios.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// Scenarios are typed as object, so System.Text.Json hands back each element as an untyped
/// JsonElement.
/// </summary>
public record GetConfigurationResponse(
    [property: JsonPropertyName("project")] Project project,
    [property: JsonPropertyName("status")] string status,
    [property: JsonPropertyName("activeProject")] ActiveProject activeProject,
    [property: JsonPropertyName("devices")] IReadOnlyList<Device> devices,
    [property: JsonPropertyName("regions")] IReadOnlyList<Region> regions,
    [property: JsonPropertyName("subsystems")] IReadOnlyList<Subsystem> subsystems,
    [property: JsonPropertyName("scenarios")] IReadOnlyList<object> scenarios
);
