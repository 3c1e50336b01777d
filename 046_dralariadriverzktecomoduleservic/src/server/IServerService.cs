/*
 * Tracks devices by serial, with a command id, a configuration and a connection state for each,
 * and sends push commands and queries to them. Serve runs the exchange with devices as an untyped
 * stream.
 */
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server;

public interface IServerService {
    int GetCommandId(string serial);
    void AddDevice(string serial);
    void RemoveDevice(string serial);
    string[] GetDevices();
    ZKtecoConfiguration GetConfiguration(string serial);
    bool GetConnectionState(string serial);
    ValueTask<Task<ResultCommand>> PushCommand(string serial, IPushIndexedMessage message, CancellationToken token);
    /// <summary>
    /// Returns the T results together with the ResultCommand, and the caller supplies a Predicate
    /// over T values.
    /// </summary>
    ValueTask<Task<(T[] queryResults, ResultCommand resultCmnd)>> PushQueryCommand<T>(string serial, IPushQueryIndexedMessage message, Predicate<T> predicate, CancellationToken token);
    ValueTask<models.Options> QueryOptions(string serial, int lockId, CancellationToken token);
    Dictionary<string, ZKtecoConfiguration> GetUnregistredDevices();
    IAsyncEnumerable<object> Serve(api.ServerServiceOptions options, CancellationToken token);
}
