/*
 * One fingerprint terminal as the controller lists it. ID and DeviceID are separate numbers, and
 * the strings default to empty rather than null.
 */
namespace dralaria.driver.ixdalin.module.api.responses.fingerprint_device;

public record FingerprintDeviceInfo
{
    public int ID { get; set; }
    public int DeviceID { get; set; }
    public string DeviceName { get; set; } = string.Empty;
    public string DeviceSN { get; set; } = string.Empty;
    public string IPAddress { get; set; } = string.Empty;
    public bool IsConnected { get; set; }
}
