using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// <para>
/// This model contains information about a single "line".
/// </para>
/// </summary>
public record JLine(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("controllers")] IReadOnlyList<JController> Controllers
);
