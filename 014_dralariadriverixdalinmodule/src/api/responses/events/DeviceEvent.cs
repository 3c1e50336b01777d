/*
 * Plain data record for one device event: device identity and address, user and department, device
 * and local times, recognition and result codes, temperature readings and image data. String
 * fields start empty rather than null.
 */
using System.Text.Json.Serialization;
namespace dralaria.driver.ixdalin.module.api.responses.events;
public record DeviceEvent
{
    public bool AbnormalTemperature { get; set; } = false;
    public int ID { get; set; }
    public int EventType { get; set; }
    public DateTime DeviceDateTime { get; set; }
    public string DeviceName { get; set; } = string.Empty;
    public string DeviceSN { get; set; } = string.Empty;
    public string IPAddress { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string DepartmentName { get; set; } = string.Empty;
    /// <summary>
    /// Starts at DateTime.MinValue, which is also the value an unset DeviceDateTime holds.
    /// </summary>
    public DateTime LocalDateTime { get; set; } = DateTime.MinValue;
    public int RecognitionMode { get; set; }
    public string Remark { get; set; } = string.Empty;
    public int EventResult { get; set; }
    public double Temperature { get; set; } = 0D;
    public string ImageData { get; set; } = string.Empty;
    public string EncodeNumber { get; set; } = string.Empty;
    public int DeviceType { get; set; }
    /// <summary>
    /// JsonIgnore leaves ParentIP out of System.Text.Json output and skips it on input, so only
    /// code can set it.
    /// </summary>
    [JsonIgnore]
    public string ParentIP { get; set; } = string.Empty;
}
