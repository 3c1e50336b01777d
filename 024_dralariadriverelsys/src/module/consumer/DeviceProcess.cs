/*
 * Pairs one device with a bounded queue of pending access changes, and defines the value types
 * that travel through that queue. Each change carries the device, the person, level and timezone
 * data, and the action to apply.
 */
using System.Threading.Channels;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.extensions;
using dralaria.boilerplate.data.model;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.elsys.module.consumer;

internal class DeviceProcess
{
    public int DeviceId { get; private set; }
    public string Hash { get; private set; }
    public IUnit Device { get; private set; }
    public Channel<IntentChange> Channel { get; private set; }

    public DeviceProcess(IUnit device)
    {
        Device = device;
        // The id is read once from the device's "sdk_id" setting and becomes 0 when that setting
        // is missing.
        DeviceId = device.GetSdkId();
        // The hash comes from a fresh Guid, so two processes for the same device still get
        // different hashes.
        Hash = Guid.NewGuid().GetShortHash();
        // The queue holds at most 100 changes; with the default bounded options, writers wait
        // asynchronously once it is full.
        Channel = System.Threading.Channels.Channel.CreateBounded<IntentChange>(100);
    }
}

internal readonly struct ChangeEntry
{
    public Person Person { get; init; }
    public Level Level { get; init; }
    public Timezone Timezone { get; init; }
};

internal readonly record struct IntentChange(IUnit Device, ChangeEntry Entry, ChangeActions Action);
internal readonly record struct ChannelChanges(IUnit Device, IReadOnlyCollection<IntentChange> IntentChanges);
