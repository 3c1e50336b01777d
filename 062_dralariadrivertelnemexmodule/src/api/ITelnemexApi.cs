/*
 * Declares a disposable asynchronous contract for a Telnemex source: it streams configuration
 * units and polled data, checks connectivity, and reads alarm information for one device id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.telnemex.module.models.api_models;

namespace dralaria.driver.telnemex.module.api
{
    /// <summary>
    /// Callers that create an implementation own it and must dispose it.
    /// </summary>
    public interface ITelnemexApi : IDisposable
    {
        IAsyncEnumerable<InternalUnit> GetConfiguration(CancellationToken token);

        IAsyncEnumerable<AcrcApiModels> Poll(
            ConnectionSettings connectionSettings,
            CancellationToken token);

        ValueTask<bool> CheckConnection(CancellationToken token);

        ValueTask<AlarmInfo> GetAlarmInfo(string deviceId, CancellationToken token);

        /// <summary>
        /// The start time may be null.
        /// </summary>
        ValueTask<AlarmInfo> CheckAlarm(string deviceId, DateTime? from, CancellationToken token);
    }
}
