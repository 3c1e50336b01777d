/*
 * Holds an active project's id and optional state timestamp read from JSON.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

public record ActiveProject(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("stateGetDateTime")] long? stateGetDateTime);
