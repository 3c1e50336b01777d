/*
 * Defines a disposable, cancellable async contract for reading a Rubezh controller's
 * configuration, states, device registry and events, and for posting commands.
 */
using dralaria.driver.rubezh_r3.module.api.models;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.rubezh_r3.module.api.transport;
public interface IRubezhHttpClient : IDisposable {
    ValueTask<Config?> GetConfiguration(CancellationToken token);
    ValueTask<ZoneStates?> GetZoneState(CancellationToken token);
    ValueTask<States?> GetState(CancellationToken token);
    ValueTask<DeviceRegistry?> GetDeviceRegistry(CancellationToken token);
    ValueTask<int> GetLastEventsId(CancellationToken token);
    ValueTask<Events?> GetEvents(int lastId, CancellationToken token);
    /// <summary>
    /// Takes prebuilt HTTP content and returns a non-nullable Response, unlike the nullable reads
    /// above.
    /// </summary>
    ValueTask<Response> SendCommand(StringContent content, CancellationToken token);
}
