/*
 * Gateway calls that address a device by its mac and a partition number: arming with an ArmType
 * and a code, disarming, resetting alarms, bypassing zones, reading configuration, zones and
 * states, streaming protocol records, and setting a port.
 */
using dralaria.driver.honeywell.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.honeywell.module.api;

/// <summary>
/// The gateway operations one root uses; each call opens its own client.
/// </summary>
public interface IHoneywellApi : IDisposable
{
    ValueTask<HoneywellArmDisarmPartitionResult> Arm(string mac, int partition, ArmType armType, string code,
        CancellationToken token);

    ValueTask<HoneywellArmDisarmPartitionResult> Disarm(string mac, int partition, string code,
        CancellationToken token);

    /// <summary>
    /// Unlike the single-result calls, the reset yields a list of results as a Task rather than a
    /// ValueTask.
    /// </summary>
    Task<List<HoneywellArmDisarmPartitionResult>> AlarmReset(string mac, int partition, string code,
        CancellationToken token);

    ValueTask<HoneywellArmDisarmPartitionResult> Bypass(IUnit cnt, string zones, CancellationToken token);

    ValueTask<HoneywellConfiguration> GetConfiguration(CancellationToken token);

    ValueTask<HoneywellZone[]> GetZonesConfiguration(string mac, int partNum, CancellationToken token);

    ValueTask<HoneywellStates> GetStates(CancellationToken token);

    /// <summary>
    /// An async stream of protocol records; here the token comes first, before the HoneywelCount
    /// argument.
    /// </summary>
    IAsyncEnumerable<HoneywellProtocol> Poll(CancellationToken token, HoneywelCount hc);

    ValueTask<bool> SetPort(int port, CancellationToken token);
}
