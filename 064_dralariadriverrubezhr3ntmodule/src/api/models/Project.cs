/*
 * Holds one project's metadata as read from JSON, including its validation flag and the nested
 * ValidatingResult describing that validation.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// Only revision is nullable, so a JSON null or a missing revision becomes null; a missing bool
/// falls back to false and a missing string to null.
/// </summary>
public record Project(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("revision")] int? revision,
    [property: JsonPropertyName("name")] string name,
    [property: JsonPropertyName("description")] string description,
    [property: JsonPropertyName("version")] string version,
    [property: JsonPropertyName("userId")] string userId,
    [property: JsonPropertyName("status")] string status,
    [property: JsonPropertyName("imported")] bool imported,
    [property: JsonPropertyName("validating")] bool validating,
    [property: JsonPropertyName("validatingResult")] ValidatingResult validatingResult,
    [property: JsonPropertyName("projectDriverId")] string projectDriverId
);
