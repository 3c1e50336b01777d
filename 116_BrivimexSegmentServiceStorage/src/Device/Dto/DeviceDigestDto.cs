/*
 * A device summary with id, title and information, all required, used as the item type of
 * devices_list.
 */
namespace Brivimex.Segment.Service.Storage.Device.Dto;

using Newtonsoft.Json;
using Brivimex.Device.Dto;

/// <summary>
/// Holds no endpoint, categories or node, so listing returns far less than DeviceDto.
/// </summary>
public class DeviceDigestDto
{
    [JsonProperty(PropertyName = "id"), JsonRequired]
    public string Id { get; set; }

    [JsonProperty(PropertyName = "title"), JsonRequired]
    public string Title { get; set; }

    [JsonProperty(PropertyName = "information"), JsonRequired]
    public DeviceInformationDto Information { get; set; }
}
