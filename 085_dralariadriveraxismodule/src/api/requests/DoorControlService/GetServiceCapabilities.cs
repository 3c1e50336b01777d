/*
 * Capabilities request for the door control service; each read of Content builds a new
 * GetServiceCapabilitiesRoot body.
 */
using dralaria.driver.axis.module.api.requests.DoorControlService.GetServiceCapabilitiesData;

namespace dralaria.driver.axis.module.api.requests.DoorControlService
{
    public record GetServiceCapabilities : DoorControlRequest
    {
        public override object Content => new GetServiceCapabilitiesRoot();
    }
}
