/*
 * Exposes the serial number of the device a context is bound to.
 */
namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IContextApi
{
    ushort SerialNumber { get; }
}
