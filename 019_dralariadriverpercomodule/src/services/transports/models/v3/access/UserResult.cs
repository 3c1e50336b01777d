/*
 * Reply shape in which "answer" carries a string "user", while the top-level "user" maps to a full
 * User object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserResult(
    [property: JsonPropertyName("answer")]
    UserGetAnswer Answer,
    [property: JsonPropertyName("user")]
    User User
);
