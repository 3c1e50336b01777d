using dralaria.driver.telnemex.module.models;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.driver.telnemex.module.extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace dralaria.driver.telnemex.module.api
{
    public class TelnemexApi : ITelnemexApi, IDisposable
    {
        private readonly Func<ConnectionSettings, TelnemexClient> _clientFactory;
        private TelnemexClient _client;
        private bool _disposed;
        public TelnemexApi(Func<ConnectionSettings, TelnemexClient> clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Dövri olaraq cihazların məlumatlarını və alarm statusunu almaq üçün metod, alarmlar sonuncu sorğudan keçən vaxta əsasən alınır
        /// </summary>
        /// <param name="connectionSettings">AKRC ilə əlaqəni təmin edəcək url, timeout və interval ayarları</param>
        /// <returns>AKRC-dən parse edilmiş Deviceinfo ya da AlarmList modelləri öyrənilir</returns>
        public async IAsyncEnumerable<AcrcApiModels> Poll(ConnectionSettings connectionSettings, [EnumeratorCancellation] CancellationToken token)
        {
            // Each call replaces the shared client that the other methods reuse, so Poll must have
            // run before they can succeed.
            _client = _clientFactory(connectionSettings);

            // The first result is always the complete alarm list. After that, the loop alternates
            // device states and recent alarms.
            // Started before the full alarm list is asked for, so the first incremental window also
            // covers the time its answer takes to arrive and the time the consumer takes over it.
            Stopwatch stopwatch = Stopwatch.StartNew();
            var allAlarm = await _client.GetAlarmList(token);
            yield return allAlarm.Blackbox.Alarms.ToInternalStates();
            while (!token.IsCancellationRequested)
            {
                var devices = await _client.GetDevicesInfo(token);
                yield return devices.Blackbox.Devices.ToInternalStates();

                // A cancelled token ends the delay with an exception rather than through the loop
                // condition.
                await Task.Delay(connectionSettings.PollInterval, token);
                // The start is read to the tick and before restarting, so each window starts no later
                // than where the previous one ended, as measured by the stopwatch.
                var from = DateTime.Now - stopwatch.Elapsed;
                stopwatch.Restart();
                // The window reaches back by the time measured since the stopwatch last restarted,
                // which includes the delay and the device request. For example, with a 5000 ms
                // interval and a 200 ms device request, alarms from about the last 5200 ms are
                // asked for.
                var lastAlarms = await _client.GetAlarmList(from, token);
                yield return lastAlarms.Blackbox.Alarms.ToInternalStates();
            }
        }

        /// <summary>
        /// Cihazların konfiqurasiya məlumatlarının alınması üçün metod
        /// </summary>
        /// <returns>TELNEMEX-dən parse edilmiş cihaz modelləri öyrənilir</returns>
        public async IAsyncEnumerable<InternalUnit> GetConfiguration([EnumeratorCancellation] CancellationToken token)
        {
            // Fails when Poll has not yet created a client.
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            var deviceInfoReponse = await _client.GetDevicesInfo(token);
            foreach (var item in deviceInfoReponse.Blackbox.Devices.Device)
            {
                yield return item.ToInternalUnit();
            }
        }

        /// <summary>
        /// Get the last alarm in TELNEMEX.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="token"></param>
        /// <returns>The last alarm of the device</returns>
        public async ValueTask<AlarmInfo> GetAlarmInfo(string deviceId, CancellationToken token)
        {
            return await getAlarmInfoInternal(deviceId, token: token);
        }

        /// <summary>
        /// Get the device alarm state from updated TELNEMEX in relevant time
        /// </summary>
        /// <param name="deviceId">Target Device</param>
        /// <param name="from">Start time of the alarm search</param>
        /// <param name="token"></param>
        /// <returns>AlarnInfo entity</returns>
        public async ValueTask<AlarmInfo> CheckAlarm(string deviceId, DateTime? from, CancellationToken token)
        {
            return await getAlarmInfoInternal(deviceId, from, token);
        }

        /// <summary>
        /// Müəyyən edilmiş cihazın alarm statusunu əldə etmək üçün metod, 
        /// </summary>
        /// <param name="deviceId">String</param>
        /// <param name="from"></param>
        /// <param name="token"></param>
        /// <returns>cihazın alarm statusu</returns>
        private async ValueTask<AlarmInfo> getAlarmInfoInternal(string deviceId, DateTime? from = null, CancellationToken token = default)
        {
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            Acrc allAlarmList;

            // With no start time, the whole alarm list on the server is searched.
            if (from != null)
                allAlarmList = await _client.GetAlarmList(from.Value, token);
            else
                allAlarmList = await _client.GetAlarmList(token);

            // Device ids are matched without regard to letter case.
            var alarms = allAlarmList.Blackbox.Alarms.Alarm.Where(x => x.DeviceId.ToLower() == deviceId.ToLower());

            // A device with no alarms in the window yields default instead of an error.
            if (!alarms.Any()) return default;

            // When several alarms share the latest time, the first one in list order is used.
            var lastDeviceAlarmTime = alarms.Max(x => x.Time)!;
            var lastAlarm = alarms.First(x => x.Time == lastDeviceAlarmTime);
            // The list holds only summaries, so a second request fetches the full details of the
            // chosen alarm.
            var response = await _client.GetAlarmInfo(lastAlarm.Id, token);
            return response.Blackbox.Alarminfo.ToAlarmInfo();
        }

        /// <summary>
        /// AKRC ilə əlaqəni yoxlamaq üçün metod, cihaz məlumatlarının sorğusu uğurla icra olunursa əlaqə etibarlı sayılır
        /// </summary> 
        /// <returns>əlaqə etibarlı qurulubsa true, başqa hallarda false</returns>
        public async ValueTask<bool> CheckConnection(CancellationToken token)
        {
            // Any failure, including a missing client before Poll has run, is reported as false
            // and never thrown.
            try
            {
                _client = _client ?? throw new ArgumentNullException(nameof(_client));

                await _client.GetDevicesInfo(token);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Repeated calls are harmless. The client is disposed at most once, and only if Poll
            // created one.
            if (!_disposed)
            {
                _client?.Dispose();
                _disposed = true;
            }
        }
    }
}
