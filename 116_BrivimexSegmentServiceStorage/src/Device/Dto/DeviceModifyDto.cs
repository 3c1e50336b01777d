/*
 * Adds a required device Id to the inherited mutation fields, naming which device to change.
 */
namespace Brivimex.Segment.Service.Storage.Device.Dto;

using Newtonsoft.Json;
using Brivimex.Device.Dto;

public class DeviceModifyDto : DeviceMutationDto
{
    [JsonProperty(PropertyName = "id"), JsonRequired]
    public string Id { get; set; }
}
