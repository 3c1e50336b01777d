/*
 * Public contract for any object carrying a readable and writable SerialNumber string.
 */
namespace dralaria.driver.hikvision.acs.module.models;

public interface IDeviceContextLink
{
    string SerialNumber { get; set; }
}
