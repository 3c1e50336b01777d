/*
 * Holds the "user_count" field of a reply's "answer" object as a string, not a number.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserCountAnswer(
    [property: JsonPropertyName("user_count")]
    string UserCount
);
