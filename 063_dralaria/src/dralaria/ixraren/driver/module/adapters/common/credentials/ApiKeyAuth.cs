/*
 * Header name and value that BaseClient adds to each secured gRPC call.
 */
using System.Text.Json.Serialization;

namespace dralaria.ixraren.driver.module.adapters.common.credentials;

public record ApiKeyAuth(
    [property: JsonPropertyName("key")]
    string Key,
    [property: JsonPropertyName("value")]
    string Value
);
