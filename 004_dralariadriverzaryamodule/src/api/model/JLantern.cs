using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// <para>
/// This model contains information about each lantern item (due to NDA, not all contents are documented).
/// </para>
/// <para>
/// The only items for which the <c>is</c> part is relevant are
/// <see cref="JController.Lanterns"/>. We maintain the original names,
/// even it they are misleading.
/// </para>
/// </summary>
public record JLantern(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("addr")] int Addr,
    [property: JsonPropertyName("net_status")] int NetStatus,
    [property: JsonPropertyName("light_status")] int LightStatus,
    [property: JsonPropertyName("input_status")] int InputStatus,
    [property: JsonPropertyName("faults")] int Faults
);
