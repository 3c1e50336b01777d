/*
 * One device alarm as it appears in an alarm page's rows; number fields come in as strings and the
 * timestamp goes through the date converter.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 设别报警信息
/// </summary>
public record LpaTerminalAlarmDTO : BaseLpaDTO, IGetLpaObject
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Id { get; set; }
    
    [JsonPropertyName("state")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int State { get; set; }
    
    /// <summary>
    /// No converter is attached, so the JSON value must be a string the default Guid reader accepts
    /// or deserialization fails.
    /// </summary>
    [JsonPropertyName("uuid")]
    public Guid UUID { get; set; }
    
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;
    
    [JsonPropertyName("time")]
    [JsonConverter(typeof(DatetimeJsonConverter))]
    public DateTime Time { get; set; }
    
    /// <summary>
    /// 表征防区报警信息
    /// </summary>
    [JsonPropertyName("port")]
    public string Port { get; set; } = string.Empty;

    /// <summary>
    /// Identity for IGetLpaObject is the numeric Id passed through the ToTerminalId extension.
    /// </summary>
    public string GetObjectId() => Id.ToTerminalId();
}
