/*
 * Declares the driver-facing operations: login, ping, sending one device command, and async
 * streams of configuration entries, initial state events and polled event batches, each read under
 * a given IUnit.
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.vault.module.api
{
    public interface IVaultApi: IDisposable
    {
        public ValueTask<bool> Ping(CancellationToken token);
        public IAsyncEnumerable<DeviceLogEvent> FetchInitialStateEvents(IUnit root, CancellationToken token);
        /// <summary>
        /// The parameters match IVaultClient.ControlDevice one for one.
        /// </summary>
        public ValueTask<bool> SendCommand(int entityId, int entityType, int actionId, int duration, CancellationToken token);
        public ValueTask<bool> Login(string url, string login, string pass, string grantType, CancellationToken token);
        public IAsyncEnumerable<(string, IUnit)> GetConfiguration(IUnit root, CancellationToken token);
        public IAsyncEnumerable<List<DeviceLogEvent>> Poll(IUnit node, IStringLocalizer localizer, CancellationToken token);
    }
}
