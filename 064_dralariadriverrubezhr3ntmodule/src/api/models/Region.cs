using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// A region (zone) of the project with its general and active state categories.
/// </summary>
public record Region(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("name")] string name,
    [property: JsonPropertyName("generalStateView")] GeneralStateCategoryView generalStateView,
    [property: JsonPropertyName("activeStateViews")] List<ActiveStateViews> activeStateViews);

/// <summary>
/// The state category that sums a device's or a region's state up.
/// </summary>
public record GeneralStateCategoryView(
    [property: JsonPropertyName("stateCategoryId")] string Id);
