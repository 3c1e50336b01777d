/*
 * Command's four JSON fields plus an integer under the key data. The two records share no base
 * type.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

public record CommandEx(
    [property: JsonPropertyName("doc_type")] string DocType,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("action")] int Action,
    [property: JsonPropertyName("data")] int Data
);
