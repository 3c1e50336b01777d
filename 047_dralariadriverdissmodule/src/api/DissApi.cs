/*
 * Wraps a DISS client behind IDissApi. Every call that talks to the device gets a fresh client
 * from the factory and disposes it when done, then turns the raw response into internal units,
 * states or a command result. Event polling loops until cancelled. Each pass reads the last stored
 * event time for the connection IP from the repository and asks for card events from just before
 * that time up to local now. It drops events that are not newer, yields the rest and stores their
 * newest access time.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.extensions;
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Runtime.CompilerServices;

namespace dralaria.driver.diss.module.api
{
    public class DissApi : IDissApi
    {
        private IDissClientFactory _clientFactory;

        private ILogger _logger;

        private ConnectionSettings _connectionSettings;

        private readonly IDissRepository _repository;

        /// <summary>
        /// Shared by every DissApi instance. Code here only ever sets it to false, after a poll
        /// pass or once a stored time exists.
        /// </summary>
        private static bool isFirstIteration = true;

        public DissApi(ILogger logger, ConnectionSettings connectionSettings, IDissRepository repository)
        {
            // The factory is built from the same settings and belongs to this instance, which
            // disposes it in Dispose.
            _clientFactory = new DissClientFactory(connectionSettings);
            _logger = logger;
            _connectionSettings = connectionSettings;
            _repository = repository;
        }

        #region IDissApi
        public void Dispose()
        {
            // Only the factory is released here; each client is disposed by the method that
            // created it.
            _clientFactory?.Dispose();
            GC.SuppressFinalize(this);
        }

        public async IAsyncEnumerable<InternalUnit> DownloadConfiguration([EnumeratorCancellation] CancellationToken token)
        {
            using var client = await _clientFactory.CreateDissClient();
            var request = new GetAllSiteUnitsRequest();
            // The whole unit list comes back in one request before anything is yielded. The client
            // stays open until enumeration finishes or is disposed.
            var unitsRaw = await client.GetAllSiteUnits(request, token);
            var units = unitsRaw.ToInternalUnit();

            foreach (var unit in units)
            {
                yield return unit;
            }
        }

        public async Task<IEnumerable<InternalState>> GetStates(CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Start getting states.", nameof(DissApi));
            using var client = await _clientFactory.CreateDissClient();

            var doorRequest = new GetDoorStatusRequest();
            var alarmRequest = new GetAlarmListStatusRequest();

            var doorResponse = await client.GetDoorStatus(doorRequest, token);
            var alarmResponse = await client.GetAlarmListStatus(alarmRequest, token);

            var doorStates = doorResponse.ConvertDoorStates();
            var alarmStates = alarmResponse.ConvertAlarmStates();

            // Either conversion may give null, which counts as empty. Door states come before
            // alarm states, and ToList builds the result before the client is disposed.
            return (doorStates ?? Enumerable.Empty<InternalState>()).Concat(alarmStates ?? Enumerable.Empty<InternalState>()).ToList();
        }

        public IAsyncEnumerable<EventResponse> GetEvents([EnumeratorCancellation] CancellationToken token)
        {
            return PollEvents(token);
        }
        #endregion

        #region helpers
        private async IAsyncEnumerable<EventResponse> PollEvents([EnumeratorCancellation] CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Start processing events.", nameof(DissApi));
            using var client = await _clientFactory.CreateDissClient();
            while (false == token.IsCancellationRequested)
            {
                var lastEventTime = await _repository.GetLastEventTime(_connectionSettings.Ip, token);
                // A stored time outlives a restart, so the first poll filters by it as any other.
                if (lastEventTime != DateTimeOffset.MinValue) isFirstIteration = false;
                var fromDate = DateTimeOffset.MinValue;
                // isFirstIteration is static, so only the first poll of the whole process, with no
                // stored time, asks from DateTimeOffset.MinValue and yields everything unfiltered;
                // later DissApi instances start filtering at once.
                // With no stored time the window starts at MinValue, which has no second before it.
                if (false == isFirstIteration && lastEventTime != DateTimeOffset.MinValue)
                {
                    // A stored time of 10:00:05 gives a window from 10:00:04. IsNewEvent then
                    // keeps only events strictly after 10:00:05.
                    fromDate = lastEventTime.AddSeconds(-1);
                }
                // The format has no offset, so only the clock time of fromDate is sent. The upper
                // bound uses local time.
                var from = fromDate.ToString("yyyy-MM-dd HH:mm:ss");
                var to = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                var cardRequest = new GetCardEventRequest
                {
                    From = from,
                    To = to
                };

                var cardResponseRaw = await client.GetCardEvents(cardRequest, token);
                if (cardResponseRaw.Events != null)
                {
                    // Only the unfiltered first pass skips IsNewEvent. Every later pass keeps only
                    // events strictly later than the stored time.
                    var filteredEvents = DissApi.isFirstIteration ? cardResponseRaw.Events : cardResponseRaw.Events.Where(IsNewEvent).ToList();
                    if (filteredEvents.Any())
                    {
                        // The record is copied with the filtered list in place of the raw events.
                        cardResponseRaw = cardResponseRaw with { Events = filteredEvents };
                        yield return cardResponseRaw;

                        // This runs only when the consumer asks for the next item after the yield.
                        // If enumeration stops at the yield, the time is not saved and the same
                        // events come back on the next pass. An AccessTime not in the exact format
                        // makes ParseExact throw.
                        var lastEventTimestamp = cardResponseRaw.Events.Max(e =>
                            DateTimeOffset.ParseExact(e.AccessTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        await _repository.UpdateLastEventTime(_connectionSettings.Ip, lastEventTimestamp, token);
                    }
                }

                // The flag is cleared even when a pass returned no events.
                isFirstIteration = false;
                continue;

                bool IsNewEvent(Event e)
                {
                    // Compares against the lastEventTime read at the start of the current pass.
                    return DateTimeOffset.ParseExact(e.AccessTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) > lastEventTime;
                }
            }
        }

        #endregion helpers

        public ValueTask<CommandResult> LockUnlockDoor(string id, string method, CancellationToken token)
        {
            var request = new LockUnlockDoorRequest(id, method);
            return executeCommand<LockUnlockDoorRequest, CommandResponse>(request, token);
        }

        public ValueTask<CommandResult> SetAccessMode(string id, string mode, CancellationToken token)
        {
            var request = new SetAccessModeRequest(id, mode);
            return executeCommand<SetAccessModeRequest, CommandResponse>(request, token);
        }

        private async ValueTask<CommandResult> executeCommand<TRequest, TResponse>(TRequest request, CancellationToken token)
        {
            using var client = await _clientFactory.CreateDissClient();
            // The request's runtime type picks the client method; any other type throws
            // InvalidOperationException.
            var response = request switch
            {
                LockUnlockDoorRequest r => await client.LockUnlockDoor(r, token),
                SetAccessModeRequest r => await client.SetAccessMode(r, token),
                _ => throw new InvalidOperationException("Unsupported request type")
            };

            // A positive ResultCode is a failure carrying the device's error message. Zero or a
            // negative code counts as success with an empty message.
            return response.ResultCode > 0 ? new CommandResult(false, response.ErrorMessage) : new CommandResult(true, string.Empty);
        }
    }
}
