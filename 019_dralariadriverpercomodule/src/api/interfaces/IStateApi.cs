/*
 * Streams device state snapshots, each as an ApiResult<PercoState> that may carry an error.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.model;

namespace dralaria.driver.perco.module.api.interfaces;

public interface IStateApi : IPartialApi {
    IAsyncEnumerable<ApiResult<PercoState>> GetPercoStates(CancellationToken token);
}
