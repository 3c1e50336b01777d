/*
 * Page of zone results: the total, sent as a string and converted to int, and zone rows from
 * "rows", empty by default.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 防区列表响应
/// </summary>
public record LpaZonesPageDTO : BaseLpaDTO
{
    [JsonPropertyName("total")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Total { get; set; }
    
    [JsonPropertyName("rows")]
    public LpaZoneDTO[] Zones { get; set; } = [];
}
