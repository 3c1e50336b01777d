/*
 * JSON model of a device with its controller, address, name and nested subdevices; uuid,
 * controller, address, name and subdevices must all be present for Newtonsoft.Json to deserialize
 * it.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class RubezhDevice : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    
    [JsonProperty("controller", Required = Required.Always)]
    public string Controller { get; set; } = string.Empty;
    
    [JsonProperty("address", Required = Required.Always)]
    public string Address { get; set; } = string.Empty;
    
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    
    [JsonProperty("vendor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Vendor { get; set; } = string.Empty;
    
    /// <summary>
    /// Without NullValueHandling, a JSON null here assigns null to the string instead of keeping
    /// the empty default, unlike vendor.
    /// </summary>
    [JsonProperty("serial_num", Required = Required.Default)]
    public string Serial { get; set; } = string.Empty;
    
    [JsonProperty("model_name", Required = Required.Default)]
    public string Model { get; set; } = string.Empty;

    /// <summary>
    /// Nullable, so an absent baudrate stays null rather than taking a default.
    /// </summary>
    [JsonProperty("baudrate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Baudrate? Baudrate { get; set; }
    
    [JsonProperty("access_point", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string AccessPoint { get; set; } = string.Empty;
    
    /// <summary>
    /// A missing subdevices property fails deserialization; an empty array is accepted and gives an
    /// empty collection.
    /// </summary>
    [JsonProperty("subdevices", Required = Required.Always)]
    public ICollection<Subdevice> Subdevices { get; set; } = [ ];
}
