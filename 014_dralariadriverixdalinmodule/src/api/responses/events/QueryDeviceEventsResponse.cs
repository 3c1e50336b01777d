/*
 * Holds one page of device events plus paging counts, on top of the shared base response fields.
 */
namespace dralaria.driver.ixdalin.module.api.responses.events;

public record QueryDeviceEventsResponse : BaseResponse
{
    public int Count { get; set; }
    public int TotalPage { get; set; }
    public int Page { get; set; }
    public int PageMaxNum { get; set; }
    public DeviceEvent[] DeviceEvents { get; set; }
}
