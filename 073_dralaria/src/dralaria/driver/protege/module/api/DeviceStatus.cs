/*
 * Carries one device status report. SetStates finds the device node by its site, controller,
 * device id and type, and turns Status1 to Status3 into state names. A status of -1 is skipped.
 */
using GXWCF2;

namespace dralaria.driver.protege.module.api;

public class DeviceStatus
{
    public long Status1 { get; set; }
    public long Status2 { get; set; }
    public long Status3 { get; set; }
    public long ErrorCode { get; set; }
    public bool Result { get; set; }
    public long SiteId { get; set; }
    public long ControllerId { get; set; }
    public long DeviceId { get; set; }
    public long DeviceType { get; set; }
}
