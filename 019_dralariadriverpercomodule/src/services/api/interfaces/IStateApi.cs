/*
 * Reads a device's current states as a PercoStateCollection in an ApiResult, returned as a
 * ValueTask.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces
{
    public interface IStateApi : IPartialApi
    {
        ValueTask<ApiResult<PercoStateCollection>> GetPercoStates(CancellationToken token);
    }
}
