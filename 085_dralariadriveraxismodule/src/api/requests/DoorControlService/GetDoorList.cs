/*
 * Door list request: it sends the door control service path with a new GetDoorListRoot as its
 * body.
 */
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;

namespace dralaria.driver.axis.module.api.requests.DoorControlService
{
    public record GetDoorList : DoorControlRequest
    {
        public override object Content => new GetDoorListRoot();
    }
}
