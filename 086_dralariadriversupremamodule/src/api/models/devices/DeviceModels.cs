/*
 * Declares the JSON shapes of a device list: a total with rows of devices, where id is a long and
 * status an int, each read through the named converters. It also declares a bare id row, which
 * DoorRow uses for its entry device.
 */
using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.devices;

public class DeviceCollection
{
    [JsonPropertyName("total")]
    [JsonConverter(typeof(JsonStringIntConverter))]
    public int Total { get; set; }

    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<DeviceRow>))]
    public ICollection<DeviceRow>? Rows { get; set; }
}

public class DeviceRow
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(JsonStringLongConverter))]
    public long Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("status")]
    [JsonConverter(typeof(JsonStringIntConverter))]
    public int Status { get; set; }
}

public class DeviceIdRow
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(JsonStringLongConverter))]
    public long Id { get; set; }
}
