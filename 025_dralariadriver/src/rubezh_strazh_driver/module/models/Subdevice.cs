/*
 * JSON model of one subdevice within a device, with type, name, address and access point mandatory
 * and status fields optional.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class Subdevice
{
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; } = string.Empty;
    
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    
    [JsonProperty("address", Required = Required.Always)]
    public string Address { get; set; } = string.Empty;
    
    [JsonProperty("access_point", Required = Required.Always)]
    public string AccessPoint { get; set; } = string.Empty;
    
    [JsonProperty("error_status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string ErrorStatus { get; set; } = string.Empty;
    
    /// <summary>
    /// State is nullable and has no default, so it stays null when absent, while the other optional
    /// strings default to empty.
    /// </summary>
    [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? State { get; set; }
    
    [JsonProperty("notification", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Notification { get; set; } = string.Empty;
    
    [JsonProperty("control", Required = Required.Default)]
    public bool Control { get; set; }
    
    /// <summary>
    /// Nullable, so an absent is_in_use can be told apart from false; control, by contrast, falls
    /// back to false.
    /// </summary>
    [JsonProperty("is_in_use", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? IsInUse { get; set; }
}
