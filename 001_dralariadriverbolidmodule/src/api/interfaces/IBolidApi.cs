/*
 * A disposable connection facade: Connect yields a stream of booleans, and getters expose separate
 * key, event, command, person, time-zone, access-level and configuration sub-APIs.
 */
using dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.api.interfaces;

public interface IBolidApi: IDisposable
{
    /// <summary>
    /// Yields a sequence of booleans rather than a single result.
    /// </summary>
    IAsyncEnumerable<bool> Connect(ConnectionSettings settings, CancellationToken token);

    IKeyApi GetKeyApi();

    IEventApi GetEventApi();

    IGrubberApi GetGrubberApi();

    ICommandApi GetCommandApi();

    IPersonApi GetPersonApi();

    ITimeZoneApi GetTimeZoneApi();

    IAccessLevelApi GetAccessLevelApi();

    IConfigApi GetConfigApi();
}
