/*
 * Exposes events, groups, scripts and rights as async streams by forwarding each ApiResult from an
 * inner API unchanged. Each method awaits the inner enumeration and yields items one at a time, so
 * callers get results as they arrive and nothing is buffered here. Because of
 * [EnumeratorCancellation], a token given through WithCancellation also reaches the inner call.
 */
using dralaria.driver.rubezh_08.module.services.api.device_api;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using System.Runtime.CompilerServices;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class RubezhApi
    : IRubezhApi,
        IRubezhBcpApi,
        IRubezhReadConfigApi,
        IRubezhChangeConfigApi,
        IRubezhPersonApi,
        IRubezhAccessLevelApi,
        IRubezhTimezoneApi,
        IRubezhControlApi,
        IRubezhTcoStateApi,
        IRubezhSuStateApi,
        IContextApi,
        IDisposable
{
    /// <summary>
    /// The offset is handed to the BCP API as is, and the stream ends when that inner stream ends.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<RubezhEvents>> GetEvents(
        ushort offset,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        await foreach (var apiResult in _bcpApi.GetEvents(offset, token))
        {
            yield return apiResult;
        }
    }

    public async IAsyncEnumerable<ApiResult<RubezhGroup>> GetGroup(
        [EnumeratorCancellation] CancellationToken token = default)
    {
        // Groups come from the group API's configuration read, with no filtering.
        await foreach (var group in _groupApi.GetConfig(token))
        {
            yield return group;
        }
    }

    public async IAsyncEnumerable<ApiResult<RubezhInstruction>> GetScript(
        ushort scriptNumber,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        // Yields the RubezhInstruction items that the instruction API returns for this script
        // number.
        await foreach (var script in _instructionApi.GetConfig(scriptNumber, token))
        {
            yield return script;
        }
    }

    public async IAsyncEnumerable<ApiResult<RubezhRight>> GetRights(bool details,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Rights come from the access-level API's full listing, one result per yield.
        await foreach (var result in _accessLevelApi.GetAll(cancellationToken))
        {
            yield return result;
        }
    }
}
