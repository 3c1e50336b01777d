/*
 * Maps the JSON key stateCategoryId onto the record's Id property.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

public record ActiveStateViews(
    [property: JsonPropertyName("stateCategoryId")]
    string Id);
