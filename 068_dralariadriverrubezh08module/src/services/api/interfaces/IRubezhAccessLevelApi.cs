/*
 * Device-level access level operations on RubezhRight values, addressed by byte number when
 * deleting. Each write call returns a single ApiResult for the whole batch.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhAccessLevelApi
{
    IAsyncEnumerable<ApiResult<RubezhRight>> GetAccessLevels(CancellationToken token);
    /// <summary>
    /// The parameter named timezones carries RubezhRight values.
    /// </summary>
    ValueTask<ApiResult> CreateAccessLevel(CancellationToken token, params RubezhRight[] timezones);
    ValueTask<ApiResult> UpdateAccessLevel(CancellationToken token, params RubezhRight[] timezones);
    ValueTask<ApiResult> DeleteAccessLevel(CancellationToken token, params byte[] numbers);
    ValueTask<ApiResult> DeleteAllAccessLevels(CancellationToken token);
}
