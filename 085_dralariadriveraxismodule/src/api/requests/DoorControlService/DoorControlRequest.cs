/*
 * Base for door control requests: each shares the /vapix/doorcontrol service path, and derived
 * records override Content to supply their body.
 */
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService
{
    public record DoorControlRequest : IAxisBaseRequest
    {
        public string Service => "/vapix/doorcontrol";

        private readonly object content;

        public virtual object Content => content;
    }
}
