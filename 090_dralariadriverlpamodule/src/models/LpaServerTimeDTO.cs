/*
 * Server's current time response; "systemtime" is read into a DateTime by the project's own date
 * converter, not the default one.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 服务器当前时间
/// </summary>
public record LpaServerTimeDTO : BaseLpaDTO
{
    [JsonPropertyName("systemtime")]
    [JsonConverter(typeof(DatetimeJsonConverter))]
    public DateTime Time { get; set; }
}
