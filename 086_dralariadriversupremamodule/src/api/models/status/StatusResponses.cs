/*
 * Declares the door and device status answers, each adding a rows array, read through
 * SkipCorruptedArrayJsonConverter, to the fields of BioStarApiResponse.
 */
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.status;

public class DoorStatusV2Response : BioStarApiResponse
{
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<DoorStatusV2Row>))]
    public ICollection<DoorStatusV2Row>? Rows { get; set; }
}

public class DeviceStatusV2Response : BioStarApiResponse
{
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<DeviceStatusV2Row>))]
    public ICollection<DeviceStatusV2Row>? Rows { get; set; }
}
