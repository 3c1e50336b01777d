/*
 * Describes a state category with its priority, linked subsystem and category flags, deserialized
 * from JSON.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// Every member except id is nullable, so absent or null values arrive as null rather than zero or
/// false.
/// </summary>
public record StateCategory(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("priority")] int? priority,
    [property: JsonPropertyName("subsystem")] string? subsystem,
    [property: JsonPropertyName("defaultCategory")] bool? defaultCategory,
    [property: JsonPropertyName("scenarioRunning")] bool? scenarioRunning,
    [property: JsonPropertyName("onGuardCategory")] bool? onGuardCategory
);
