/*
 * Declares a device-typed service that runs an action by id and returns a string.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using System.Threading.Tasks;

namespace dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces
{
    public interface IActionService<T> where T : DeviceBase
    {
        Task<string> ExecuteCommandAsync(T obj, string actionId);
    }
}
