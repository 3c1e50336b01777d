/*
 * Declares a device-typed service that updates a DeviceBase-derived object from an IUnit.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces
{
    public interface IUpdateService<T> where T : DeviceBase
    {
        void UpdateObject(T obj, IUnit unit);
    }
}
