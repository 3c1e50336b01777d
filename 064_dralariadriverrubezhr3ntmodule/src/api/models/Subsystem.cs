/*
 * Pairs a subsystem identifier string with its name, read from JSON.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

public record Subsystem(
    [property: JsonPropertyName("subsystem")] string subsystem,
    [property: JsonPropertyName("name")] string name
);
