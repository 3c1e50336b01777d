/*
 * JSON body for one page of alarm results: the total, sent as a string and converted to int, and
 * the alarm rows under "rows".
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 报警分页列表
/// </summary>
public record LpaAlarmsPageDTO : BaseLpaDTO
{
    [JsonPropertyName("total")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Total { get; set; }
    
    /// <summary>
    /// If the JSON has no "rows" field, the initializer leaves an empty array rather than null.
    /// </summary>
    [JsonPropertyName("rows")]
    public LpaTerminalAlarmDTO[] Alarms { get; set; } = [];
}
