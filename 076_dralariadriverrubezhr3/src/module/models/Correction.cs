/*
 * Enumerates correction targets: none, a channel device, or a USB device.
 */
namespace dralaria.driver.rubezh_r3.module.models;
public enum Correction
{
    None = 0,
    ToChannelDevice = 1,
    ToUsbDevice = 2,
}
