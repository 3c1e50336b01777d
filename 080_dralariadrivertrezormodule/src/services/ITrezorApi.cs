/*
 * Declares the asynchronous operations of a disposable device link: opening a port at a speed,
 * turning a stream of request bytes into state responses, reading configuration and changing
 * speed.
 */
using dralaria.driver.trezor.module.models;

namespace dralaria.driver.trezor.module.services;

public interface ITrezorApi : IDisposable
{
    ValueTask Connect(string port, int speed, CancellationToken token);

    IAsyncEnumerable<ResponseState> Process(IAsyncEnumerable<byte> requests, CancellationToken token);

    IAsyncEnumerable<ResponseSensorTypeWithChannels> LoadConfiguration(string port, int speed, CancellationToken token);

    ValueTask SetSpeed(int speed, CancellationToken token, int address = 0);
}
