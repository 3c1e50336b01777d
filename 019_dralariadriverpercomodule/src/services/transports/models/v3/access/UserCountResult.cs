/*
 * Reply shape in which "answer" carries a string count, while the top-level "user_count" maps to a
 * UserCount object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserCountResult(
    [property: JsonPropertyName("answer")]
    UserCountAnswer Answer,
    [property: JsonPropertyName("user_count")]
    UserCount UserCount
);
