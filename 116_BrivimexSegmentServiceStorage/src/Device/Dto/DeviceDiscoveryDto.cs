/*
 * Pairs a device signature with an IP address, and both must be present when deserializing.
 */
namespace Brivimex.Segment.Service.Storage.Device.Dto;

using global::System.Net;
using Newtonsoft.Json;

public class DeviceDiscoveryDto
{
    [JsonProperty(PropertyName = "signature"), JsonRequired]
    public DeviceSignature Signature { get; set; }

    [JsonProperty(PropertyName = "address"), JsonRequired]
    public IPAddress Address { get; set; }
}
