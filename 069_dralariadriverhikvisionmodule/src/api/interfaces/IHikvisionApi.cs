using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.api.interfaces;

/// <summary>
/// The receiver's reads that the driver polls: its link, the panels' tree and states, and the alarm log.
/// </summary>
public interface IHikvisionApi : IDisposable
{
    Task<bool> Ping(CancellationToken token);

    IAsyncEnumerable<InternalUnit> DownloadConfiguration(CancellationToken token);

    Task<IEnumerable<InternalState>> GetStates(string devIndex, CancellationToken token);

    IAsyncEnumerable<IEnumerable<HikvisionEvent>> GetEvents(CancellationToken token);
}
