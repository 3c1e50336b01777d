/*
 * Identifies a child device by numeric ID, child name and serial number.
 */
namespace dralaria.driver.ixdalin.module.devices.interfaces;

public interface IDBChild
{
    int DeviceID { get; set; }
    string ChildName { get; set; }
    string DeviceSN { get; set; }
}
