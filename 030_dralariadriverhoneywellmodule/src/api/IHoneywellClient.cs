/*
 * Declares the asynchronous contract for working with a panel: reading configuration, state and
 * per-partition zone setup, streaming events, arming, disarming, bypassing and setting a port.
 * Implementations are disposable, and every call accepts a cancellation token.
 */
using dralaria.driver.honeywell.module.consts;

namespace dralaria.driver.honeywell.module.api;

public interface IHoneywellClient: IDisposable
{
    ValueTask<HoneywellConfiguration> GetConfiguration(CancellationToken token);
    ValueTask<HoneywellStates> GetState(CancellationToken token);
    /// <summary>
    /// The stream yields items lazily as the caller iterates it with await foreach.
    /// </summary>
    IAsyncEnumerable<HoneywellProtocol> GetEvent(HoneywelCount hc, CancellationToken token);

    ValueTask<HoneywellArmDisarmPartitionResult> Arm(string mac, int partition, ArmType armType, string code,
        CancellationToken token);


    ValueTask<HoneywellArmDisarmPartitionResult> Disarm(string mac, int partition, string code,
        CancellationToken token);

    ValueTask<HoneywellArmDisarmPartitionResult> Bypass(string mac, string zones, string code,
        CancellationToken token);

    ValueTask<HoneywellZone[]> GetZonesConfiguration(string mac, int partNum, CancellationToken token);

    ValueTask<bool> SetPort(int port, CancellationToken token);
}
