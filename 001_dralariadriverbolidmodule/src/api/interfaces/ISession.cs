/*
 * Session contract that exposes an IBolidApi, is started with a root unit and a data bus, and is
 * disposable.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.bolid.module.api.interfaces;

public interface ISession: IDisposable
{
    IBolidApi Api { get; }

    ValueTask Start(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token);

    /// <summary>
    /// Awaitable pair with WaitForDisconnect: each takes connection settings plus a cancellation
    /// token.
    /// </summary>
    Task WaitForConnect(ConnectionSettings connectionSettings, CancellationToken token);

    Task WaitForDisconnect(ConnectionSettings connectionSettings, CancellationToken token);
}
