/*
 * Wraps a client created on demand by a factory behind the Voron API, turning its event stream
 * into connection, event and state objects and turning commands into sequences of transport
 * commands. Connect stores the client in shared state, and every other operation reads it. Calling
 * Arm, Disarm, Confirm, ConfirmAll or GetConfiguration before Connect throws
 * ArgumentNullException. GetConfiguration yields a flat list of branches, each followed by its
 * zones, linked by parent addresses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.voron.module.api.extensions;
using dralaria.driver.voron.module.api.models;
using dralaria.driver.voron.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.voron.module.api
{
    internal class VoronService : IVoronApi, IDisposable
    {
        private readonly ILogger _logger;
        private readonly Func<string, int, VoronClient> _clientFactory;
        private VoronClient _client;

        public VoronService(
            ILogger<VoronService> logger,
            Func<string, int, VoronClient> clientFactory)
        {
            _logger = logger;
            _clientFactory = clientFactory;
        }

        public async IAsyncEnumerable<object> Connect(
            string ip,
            int port,
            [EnumeratorCancellation] CancellationToken token)
        {
            // Each call builds a new client from the address, and later commands go to that
            // client.
            _client = _clientFactory(ip, port);

            // Yielded before any event is read, so the consumer sees the connected state first.
            yield return new ApiConnectionState(true);

            await foreach (var responseEvent in _client.StreamEvents(token))
            {
                // A ResponseEvent is yielded converted and then also goes through the check below,
                // while a VoronState is passed through and skips it. Other types fail the check
                // and are dropped.
                switch (responseEvent)
                {
                    case ResponseEvent evt:
                        yield return evt.Convert();
                        break;
                    case VoronState state:
                        yield return state;
                        continue;
                }
            
                // For example, an event with EventId 3 from RubezhId 2 and ZoneId 5 yields its
                // converted form and then VoronState(2, 5, [3]). An id of 10 or more yields only
                // the converted form.
                if (responseEvent is not ResponseEvent { EventId: < 10 } stateEvent)
                    continue;

                yield return new VoronState(
                    stateEvent.RubezhId,
                    stateEvent.ZoneId,
                    [stateEvent.EventId]);
            }
        }

        public async ValueTask Arm(int zoneId, int sensorId, CancellationToken token)
        {
            // Reassigning the same value only adds the null check.
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            await _client.SendCommand(new TransportCommand(zoneId, sensorId, 0), token);
        }

        public async ValueTask Disarm(int zoneId, int sensorId, CancellationToken token)
        {
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            // Differs from Arm only in the third value, -1 instead of 0.
            await _client.SendCommand(new TransportCommand(zoneId, sensorId, -1), token);
        }

        public async ValueTask Confirm(int zoneId, int sensorId, int alarmId, CancellationToken token)
        {
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            // Sends the alarm id and then 0, the same value Arm sends.
            await _client.SendCommand(new TransportCommand(zoneId, sensorId, alarmId), token);
            await _client.SendCommand(new TransportCommand(zoneId, sensorId, 0), token);
        }

        public async ValueTask ConfirmAll(int zoneId, int sensorId, CancellationToken token)
        {
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            // Sends ids 1 to 5 in order, then 0. If any send fails, the remaining ones are not
            // sent.
            for (var i = 1; i <= 5; i++)
            {
                await _client.SendCommand(new TransportCommand(zoneId, sensorId, i), token);
            }
            await _client.SendCommand(new TransportCommand(zoneId, sensorId, 0), token);
        }

        public async IAsyncEnumerable<InternalUnit> GetConfiguration([EnumeratorCancellation] CancellationToken token)
        {
            _client = _client ?? throw new ArgumentNullException(nameof(_client));
            var responseBranchCount = await _client.GetBranchCount(token);
            // Branch ids start at 1, so a count of 0 yields nothing.
            for (var rubezhId = 1; rubezhId <= responseBranchCount.Count; rubezhId++)
            {
                ResponseBranchConfig responseBranchConfig = default;
                try
                {
                    responseBranchConfig = await _client.GetBranchConfig(rubezhId, token);
                }
                catch (Exception e) 
                {
                    _logger.LogError(Constants.LogID, "Download configuration error: {0}", e);
                }

                // A failed branch request is logged and skipped together with all its zones, and
                // the loop continues with the next branch.
                if (responseBranchConfig != default)
                {
                    yield return new InternalUnit
                    {
                        Address = rubezhId,
                        ParentAddress = 0,
                        Name = responseBranchConfig.Name,
                        IsBranch = true
                    };


                    for (var zoneId = 1; zoneId <= responseBranchConfig.ZoneCount; zoneId++)
                    {
                        ResponseZoneConfig responseZoneConfig = default;
                        try
                        {
                            responseZoneConfig = await _client.GetZoneConfig(rubezhId, zoneId, token);
                        }
                        catch (Exception e)
                        {
                            _logger.LogError(Constants.LogID, "Download configuration error: {0}", e);
                        }

                        // A failed zone request skips only that zone.
                        if(responseZoneConfig == default)
                            continue;


                        yield return new InternalUnit
                        {
                            Address = zoneId,
                            ParentAddress = rubezhId,
                            Name = responseZoneConfig.Name,
                            IsBranch = false,
                        };
                    }
                }
            }
        }

        public void Dispose()
        {
            // Safe to call before Connect, because no client exists yet.
            _client?.Dispose();
        }
    }
}
