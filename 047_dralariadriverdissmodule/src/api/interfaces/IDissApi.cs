/*
 * Driver-level operations on one system: streaming the unit configuration and events, reading
 * current states, and sending access-mode and door commands by unit id.
 */
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.api.interfaces;

public interface IDissApi : IDisposable
{
    IAsyncEnumerable<InternalUnit> DownloadConfiguration(CancellationToken token);

    IAsyncEnumerable<EventResponse> GetEvents(CancellationToken token);

    Task<IEnumerable<InternalState>> GetStates(CancellationToken token);

    ValueTask<CommandResult> SetAccessMode(string id, string mode, CancellationToken token);

    ValueTask<CommandResult> LockUnlockDoor(string id, string method, CancellationToken token);
}
