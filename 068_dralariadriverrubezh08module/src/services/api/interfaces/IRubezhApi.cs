/*
 * Full low-level device API. It combines the BCP, configuration, person, access level, timezone,
 * control and state interfaces with the context serial number, and it is disposable. Callers
 * should dispose it once they are done with it. Most of the extra reads return the raw
 * RubezhResponsePacket wrapped in an ApiResult and leave parsing to the caller.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.api.models.responses;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhApi : IRubezhBcpApi,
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
    /// Returns a result without a payload, so its value is only whether the exchange worked.
    /// </summary>
    ValueTask<ApiResult> Heartbeat(CancellationToken token);
    ValueTask<ApiResult<RubezhVersionInfo>> GetVersion(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetScreen(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetProtocolRecord(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetContolLicense(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetUserIdentifier(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetExtProtocolRecord(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetBcpInfo(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetSystemError(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetUserIdCodeBuffer(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetNet2BcpState(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> GetRubiconRptSeatOfFire(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> WolGetProtocolRecord(CancellationToken token);
    ValueTask<ApiResult<RubezhResponsePacket>> WolGetExtProtocolRecord(CancellationToken token);
    ValueTask<ApiResult<RubezhCard>> GetIdentifier(CancellationToken token);
    /// <summary>
    /// Returns every buffered identifier event together as one collection.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<RubezhEvent>>> GetBufferedIdentifiers(CancellationToken token);
    /// <summary>
    /// Generic escape hatch that sends raw bytes under a given base command and returns the raw
    /// response packet.
    /// </summary>
    ValueTask<ApiResult<RubezhResponsePacket>> SendCommand(byte[] data, transport.Protocol.BaseCommands baseCommand,
        CancellationToken token);
}
