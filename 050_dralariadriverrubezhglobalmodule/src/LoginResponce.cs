/*
 * Immutable record that System.Text.Json fills from a login reply, mapping each camelCase JSON
 * name onto its positional property via JsonPropertyName.
 */
namespace dralaria.driver.rubezh_global.module.models;

public record LoginResponce
(
    [property: System.Text.Json.Serialization.JsonPropertyName("result")]
    bool Result,

    [property: System.Text.Json.Serialization.JsonPropertyName("authenticateError")]
    int AuthenticateError,

    [property: System.Text.Json.Serialization.JsonPropertyName("errors")]
    System.Collections.Generic.IReadOnlyList<string> Errors,

    [property: System.Text.Json.Serialization.JsonPropertyName("isCanceled")]
    bool IsCanceled
);
