/*
 * Time and state reads on the BCP, plus event reading. The time methods return Task rather than
 * ValueTask.
 */
using dralaria.driver.rubezh_08.module.services.api.device_api;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhBcpApi
{
    Task<ApiResult<DateTime>> GetTime(CancellationToken token);
    Task<ApiResult> SetTime(DateTime date, CancellationToken token);
    Task<ApiResult> SyncTime(bool isUtc, CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetStateWord(CancellationToken token);
    /// <summary>
    /// Streams event batches, starting at the given offset.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhEvents>> GetEvents(ushort offset, CancellationToken token);
}
