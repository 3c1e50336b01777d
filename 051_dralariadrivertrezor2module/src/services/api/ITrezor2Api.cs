/*
 * Async, disposable client contract for the Trezor2 API: it logs in, reads the scheme, circles and
 * events, runs device commands, checks health and changes modes. Login is the only call that
 * receives the base URL and credentials.
 */
using dralaria.driver.trezor2.module.services.api.models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.trezor2.module.services.api
{
    public interface ITrezor2Api: IDisposable
    {
        Task LoginAsync(string baseUrl, string username, string password, CancellationToken token);
        Task<SchemeResponse> GetSchemeAsync(CancellationToken token);
        Task<ApiCircle> GetCircleAsync(string circleId, CancellationToken token);
        /// <summary>
        /// A device is addressed by a circle id string plus an integer device id, and its arguments
        /// travel as an untyped object array.
        /// </summary>
        Task<CommandResponse> RunCommandAsync(string circleId, int deviceId, string commandName, object[] inArgs, CancellationToken token);
        Task<EventsResponse> GetEventsAsync(DateTimeOffset begin, DateTimeOffset end, string lang, CancellationToken token);
        Task<bool> HealthCheckAsync(CancellationToken token);
        Task ChangeModeAsync(string action, string type, string id, CancellationToken token);
    }
}
