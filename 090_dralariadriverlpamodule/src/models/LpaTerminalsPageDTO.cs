/*
 * Page of main device results: the total, sent as a string and converted to int, and the device
 * rows under "rows", empty when absent.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 主设备列表响应
/// </summary>
public record LpaTerminalsPageDTO : BaseLpaDTO
{
    [JsonPropertyName("total")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Total { get; set; }
    
    [JsonPropertyName("rows")]
    public LpaTerminalDTO[] Terminals { get; set; } = [];
}
