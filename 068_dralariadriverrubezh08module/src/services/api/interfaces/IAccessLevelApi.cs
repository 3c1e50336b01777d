/*
 * High-level access level operations. Each has a single-item overload and a params overload. The
 * batch overloads stream one ApiResult per item as an async sequence. The token comes first so
 * that the params array can be the last parameter. Deletion is by string uid.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.services.api.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IAccessLevelApi
{
    ValueTask<ApiResult> Create(CancellationToken token, Level level);
    IAsyncEnumerable<ApiResult> Create(CancellationToken token, params Level[] levels);
    ValueTask<ApiResult> Update(CancellationToken token, Level level);
    IAsyncEnumerable<ApiResult> Update(CancellationToken token, params Level[] levels);
    ValueTask<ApiResult> Delete(CancellationToken token, string uid);
    IAsyncEnumerable<ApiResult> Delete(CancellationToken token, params string[] uids);
    IAsyncEnumerable<ApiResult<Level>> GetAll(CancellationToken token);
    ValueTask<ApiResult> DeleteAll(CancellationToken token);
}
