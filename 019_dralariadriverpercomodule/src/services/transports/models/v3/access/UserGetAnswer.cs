/*
 * Holds the "user" field of a reply's "answer" object as a plain string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserGetAnswer(
    [property: JsonPropertyName("user")]
    string User
);
