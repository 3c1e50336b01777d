/*
 * Contract that starts state polling for a server, with a token for cancellation.
 */
using dralaria.driver.vauban_verso.module.impl.Entities;

namespace dralaria.driver.vauban_verso.module.impl.Polling;

internal interface IStatePolling
{
    Task StartPollingAsync(Server server, CancellationToken token);
}
