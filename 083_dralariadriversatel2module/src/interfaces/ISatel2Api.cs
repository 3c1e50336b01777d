/*
 * Public driver contract: start it, read the panel configuration, execute an action on a unit and
 * push child settings. It is disposable both synchronously and asynchronously.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.interfaces;

public interface ISatel2Api: IAsyncDisposable, IDisposable
{
    ValueTask Start(CancellationToken token);

    ValueTask<Config> ReadConfiguration(CancellationToken token);

    ValueTask<IMessage> ExecuteCommand(IUnit unit, IAction action, CancellationToken token);

    Task UpdateChildSettings(IUnit node, CancellationToken token);
}
