/*
 * Disposable contract that finds and unregisters IntegralDevice entries by IP address and passes
 * typed event data on asynchronously; the lookup may return null.
 */
using dralaria.driver.integral.module.devices;
using System.Net;

namespace dralaria.driver.integral.module.interfaces;

public interface IIntegralEndpoint : IDisposable
{
    public IntegralDevice? GetDevice(IPAddress address);

    public bool Register(IntegralDevice device);

    public bool UnRegister(IPAddress address);

    public ValueTask<bool> OnEvent<T>(IPAddress address, T data, CancellationToken token);

}
