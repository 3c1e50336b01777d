using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// <para>
/// This model contains information about each input item (due to NDA, not all contents are documented).
/// </para>
/// <para>
/// The only items for which the <c>is</c> part is relevant are
/// <see cref="JController.Inputs"/>. We maintain the original names,
/// even it they are misleading.
/// </para>
/// </summary>
public record JInput(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("addr")] int Addr,
    [property: JsonPropertyName("monitoring")] int Monitoring,
    [property: JsonPropertyName("line_status")] int LineStatus
);
