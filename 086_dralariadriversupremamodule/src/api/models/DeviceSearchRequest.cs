/*
 * Paging parameters for a device search, written as "limit" and "offset"; either may be left null.
 */
using dralaria.driver.suprema.module.api.models.devices;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DeviceSearchRequest
{
    [JsonPropertyName("limit")]
    public int? Limit { get; set; }

    [JsonPropertyName("offset")]
    public int? Offset { get; set; }
}
