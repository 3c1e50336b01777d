using dralaria.primitives.poco.interfaces;
using IUnit = dralaria.primitives.poco.interfaces.IUnit;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.adapter.utility;
using System.Collections.Concurrent;

namespace dralaria.driver.adapter.poco;

/// <summary>
/// Device object
/// </summary>
public class DeviceContainer : IEquatable<string?>, IDisposable
{
    /// <summary>
    /// Global unique driver object identifier
    /// </summary>
    public string Uid { get; }

    /// <summary>
    /// Local cancellation source
    /// </summary>
    internal CancellationTokenSource CancellationSource { get; private set; } = new CancellationTokenSource();

    /// <summary>
    /// Object root
    /// </summary>
    public IUnit Root { get; }

    internal string      Service         { get; }
    internal ISettings   Setting         { get; }
    
    /// <summary>
    /// Instances are created only inside this assembly; a new container starts with a fresh
    /// cancellation source and a semaphore with one slot.
    /// </summary>
    internal DeviceContainer(string uid, string service, ISettings settings, IUnit unit) =>
            (Uid, Service, Setting, Root) = (uid, service, settings, unit);

    /// <summary>
    /// description object states
    /// </summary>
    public IDictionary<string, IReadOnlyCollection<IState>> StatesMap { get; } = new ConcurrentDictionary<string, IReadOnlyCollection<IState>>();


    /// <inheritdoc/>
    public bool Equals(string? other) => other?.Split('/').FirstOrDefault() == this.Uid;

    /// <summary>
    /// One slot, so only one caller at a time holds control of this device.
    /// </summary>
    private SemaphoreSlim _semaphore = new(1);
    /// <summary>
    /// Waits up to the given milliseconds; on timeout it throws the exception the caller passed in.
    /// Disposing the result releases the slot, so it must be disposed exactly once.
    /// </summary>
    internal async Task<IDisposable> GetControl(int timeout, Exception ex)
    {
        if (await _semaphore.WaitAsync(timeout))
            return Defer.Make(() => { _semaphore.Release(); return; });

        throw ex;
    }

    /// <summary>
    /// Resets all asynchronous tasks from <see cref="CancellationSource"/>
    /// </summary>
    public void Reset()
    {
        // Cancels and disposes the old source before swapping in a new one; tokens taken earlier
        // stay cancelled.
        var cts = CancellationSource;
        cts.Cancel();
        cts.Dispose();
        CancellationSource = new CancellationTokenSource();
    }

    public void Dispose()
    {
        CancellationSource.Cancel();
        CancellationSource.Dispose();
        // The semaphore is not disposed: removing a device disposes its container while holding
        // the container's control, which is released after.
    }
}
