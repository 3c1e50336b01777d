/*
 * Control commands sent to the device. None of these members takes anything besides the
 * cancellation token, and each returns the raw response packet wrapped in an ApiResult, so any
 * target or parameters must be known to the implementation itself.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhControlApi
{
    ValueTask<ApiResult<RubezhResponsePacket>> TcoControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> TcoMultControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> TcoArrayControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> WolTcoControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> WolTcoMultControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> SovaControl(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> ConsoleOut(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> Clock(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> BcpSoundOff(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> ObjectDoAction(CancellationToken token);
}
