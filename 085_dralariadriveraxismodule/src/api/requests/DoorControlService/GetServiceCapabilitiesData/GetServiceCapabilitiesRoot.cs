/*
 * JSON body for the capabilities request: it serialises as an object whose single key
 * tdc:GetServiceCapabilities holds a TdcGetServiceCapabilities, which the constructor creates so
 * it starts non-null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetServiceCapabilitiesData
{

    public record GetServiceCapabilitiesRoot
    {
        [JsonPropertyName("tdc:GetServiceCapabilities")]
        public TdcGetServiceCapabilities tdcGetServiceCapabilities { get; set; }

        public GetServiceCapabilitiesRoot()
        {
            tdcGetServiceCapabilities = new TdcGetServiceCapabilities();
        }
    }
}
