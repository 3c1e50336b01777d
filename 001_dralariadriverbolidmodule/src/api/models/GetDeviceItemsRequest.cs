/*
 * Record request holding a token plus the integer DeviceId, which is zero unless set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetDeviceItemsRequest : RequestWithToken
{
    public int DeviceId { get; set; }
}
