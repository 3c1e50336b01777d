/*
 * JSON shape of a device with its subdevices. uuid, controller, address, name and subdevices must
 * be present and non-null. The other fields are optional, and vendor, access_point and baudrate
 * are left out when null on write.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api;

public class RubezhDevice : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string? Uuid { get; set; }

    [JsonProperty("controller", Required = Required.Always)]
    public string? Controller { get; set; }

    [JsonProperty("address", Required = Required.Always)]
    public string? Address { get; set; }

    [JsonProperty("name", Required = Required.Always)]
    public string? Name { get; set; }

    [JsonProperty("vendor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Vendor { get; set; }

    [JsonProperty("access_point", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? AccessPoint { get; set; }

    [JsonProperty("baudrate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Baudrate? Baudrate { get; set; }

    /// <summary>
    /// Serial and Model have no NullValueHandling setting, so they are written as explicit nulls
    /// when unset.
    /// </summary>
    [JsonProperty("serial_num", Required = Required.Default)]
    public string? Serial { get; set; }

    [JsonProperty("model", Required = Required.Default)]
    public string? Model { get; set; }

    /// <summary>
    /// Required.Always rejects a missing or null subdevices key on read. The empty-list initializer
    /// only applies to objects built in code.
    /// </summary>
    [JsonProperty("subdevices", Required = Required.Always)]
    public ICollection<Subdevice>? Subdevices { get; set; } = [];

}
