/*
 * Record that binds the JSON "catalogues" array, leaving each element untyped as object.
 */
namespace dralaria.driver.rubezh_global.module.models;

using System.Text.Json.Serialization;

public record GkDoorsCatalogueStructure(
    [property: JsonPropertyName("catalogues")] IReadOnlyList<object> Catalogues
);
