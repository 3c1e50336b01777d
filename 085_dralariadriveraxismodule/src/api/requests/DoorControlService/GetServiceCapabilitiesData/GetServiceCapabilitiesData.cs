/*
 * Defines the capability query and reply shapes: an empty request record, and a reply whose
 * Capabilities is created in the constructor, so it is not null when the deserialized JSON leaves
 * it out.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetServiceCapabilitiesData
{
    public record TdcGetServiceCapabilities { }

    public record Capabilities
    {
        public int MaxLimit { get; set; }
        public bool GetDoorSupported { get; set; }
        public bool SetDoorSupported { get; set; }
        public bool PriorityConfigurationSupported { get; set; }

    }

    public record GetServiceCapabilitiesResponse
    {
        public Capabilities Capabilities { get; set; }
        public GetServiceCapabilitiesResponse()
        {
            Capabilities = new Capabilities();
        }
    }
}
