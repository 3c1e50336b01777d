/*
 * Keeps one device per address in a concurrent map and forwards events to the matching device's
 * consumer, returning false when no device is known.
 */
using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.integral.module.interfaces;

namespace dralaria.driver.integral.module.devices;

/// <summary>
/// The controllers of every device by address, where the event server finds the one an event is for.
/// </summary>
public class IntegralEndpoint : IIntegralEndpoint
{
    private readonly ConcurrentDictionary<IPAddress, IntegralDevice> _devices = new();

    public IntegralDevice? GetDevice(IPAddress address) =>
        address != null && _devices.TryGetValue(address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address, out var device) ? device : null;

    public bool Register(IntegralDevice device)
    {
        // A second device with the same address replaces the first.
        _devices[device.Address] = device;
        return true;
    }

    public bool UnRegister(IPAddress address) => _devices.TryRemove(address, out _);

    public async ValueTask<bool> OnEvent<T>(IPAddress address, T data, CancellationToken token)
    {
        if (GetDevice(address) is not { } device)
            return false;

        await device.Consumer.ProcessMessage(data, token);
        return true;
    }

    public void Dispose() => _devices.Clear();
}
