/*
 * Device search reply: the inherited "Response" envelope plus the DeviceCollection under
 * "DeviceCollection".
 */
using dralaria.driver.suprema.module.api.models.devices;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class DeviceSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("DeviceCollection")]
    public DeviceCollection DeviceCollection { get; set; }
}
