/*
 * Marks a device that can carry a switch for additional event information.
 */
namespace dralaria.driver.ixdalin.module.devices.interfaces;

public interface IAdditionalEventInfo
{
    bool AdditionalEventInfo { get; set; }
}
