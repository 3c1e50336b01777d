/*
 * Declares a factory that returns, for a given device, an update or action service typed to that
 * device's DeviceBase subtype.
 */
using dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces;
using dralaria.driver.dea_security_fusion.module.impl.Entities;

namespace dralaria.driver.dea_security_fusion.module.impl.Factories
{
    public interface IServiceFactory
    {
        IUpdateService<T> GetUpdateService<T>(T deviceBase) where T : DeviceBase;
        IActionService<T> GetActionService<T>(T deviceBase) where T : DeviceBase;
    }
}
