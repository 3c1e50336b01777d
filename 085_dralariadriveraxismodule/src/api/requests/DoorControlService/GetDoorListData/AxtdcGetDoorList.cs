/*
 * Declares an empty record with no properties; it carries no data.
 */
namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData
{
    public record AxtdcGetDoorList { }
}
