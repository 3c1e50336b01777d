/*
 * Commands issued toward the device. Each returns its outcome as an ApiResult carrying a string.
 * SetTime and SyncTime accept null settings. A TCO command also needs a TcoId.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface ICommandApi
{
    ValueTask<ApiResult<string>> SendTcoCommand(TcoId id, ushort commandCode, CancellationToken token);
    ValueTask<ApiResult<string>> SendBcpCommand(ushort commandCode, CancellationToken token);
    ValueTask<ApiResult<string>> GetTime(CancellationToken token);
    ValueTask<ApiResult<string>> SetTime(ISettings? settings, CancellationToken token);
    ValueTask<ApiResult<string>> SyncTime(ISettings? settings, CancellationToken token);
}
