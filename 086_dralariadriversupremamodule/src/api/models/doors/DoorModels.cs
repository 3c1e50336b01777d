/*
 * Declares the JSON shape of a door row, whose entry device is a nested DeviceIdRow object and not
 * a plain id. It also declares a door-command collection that lists DoorIdRow entries.
 */
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.api.models.devices;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.doors;

public class DoorRow
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(JsonStringLongConverter))]
    public long Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("status")]
    [JsonConverter(typeof(JsonStringIntConverter))]
    public int Status { get; set; }

    [JsonPropertyName("entry_device_id")]
    public DeviceIdRow? Entry_device_id { get; set; }
}

/// <summary>
/// Unlike the device and access collections, neither property here names a converter.
/// </summary>
public class DoorCommandCollection
{
    [JsonPropertyName("total")]
    public int Total { get; set; }

    [JsonPropertyName("rows")]
    public ICollection<DoorIdRow>? Rows { get; set; }
}
