/*
 * Carries a state category view's id, name and description, bound from same-named camelCase JSON
 * keys.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

public record GeneralStateCategoryViewConfig(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("name")] string name,
    [property: JsonPropertyName("description")]
    string description);
