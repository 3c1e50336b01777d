/*
 * Connects to a Perco controller that speaks protocol version 2.5 and supplies its per-area API
 * objects. Connect opens a transport through the provider and stores it in a shared field. The
 * GetCommandApi, GetConfigApi, GetEventApi, GetGrubberApi, GetVerifyApi and GetStateApi getters
 * pass that transport to the factory, so Connect must run first or they throw. Connect yields a
 * connection state, then loads the device record by address or creates one, and fills in its MAC
 * and type from the device's settings. It then merges pushed events and polled states into one
 * channel and yields from it until either source stops or the token is cancelled.
 */
using AutoMapper;

using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.repository.models;
using dralaria.lib.driver.utility;
using dralaria.primitives.server.exceptions;
using System.Threading.Channels;

using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.perco.module.services.transports;
using MediatR;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.services.perco
{
    internal sealed class ApiV2_5(
        ILoggerFactory lFactory,
        IPercoRepository percoContext,
        ApiFactoryV2_5 apiFactory,
        IOptions<PercoOptions> options,
        TransportProvider transport
        )
        : IPercoApi<ApiFactoryV2_5>
    {
        private readonly ILogger _logger = lFactory.CreateLogger<ApiV2_5>();
        private readonly ApiFactoryV2_5 _apiFactory = apiFactory;
        private readonly IPercoRepository _repository = percoContext;
        /// <summary>
        /// Starts out null, and Connect is the only place in this class that assigns it. Every API
        /// getter reads this one field, so all the API objects share the connection Connect opened.
        /// </summary>
        private PercoTransport? _transport = null;
        private TransportProvider _transportProvider = transport;
        private readonly PercoOptions _options = options.Value;

        // ---

        public PercoVersion Version => PercoVersion.V2_5;

        /// <summary>
        /// Holds nothing to release: the connection is closed by Connect's deferred disconnect when
        /// its enumeration ends, not here.
        /// </summary>
        public void Dispose()
        {
        }


        // --
        public ValueTask<ICommandApi> GetCommandApi(CancellationToken token)
        {
            // Guards against use before Connect has assigned a transport.
            if (_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateCommandApi(_transport);
            return ValueTask.FromResult<ICommandApi>(result);
        }

        // --
        public ValueTask<IConfigApi> GetConfigApi(CancellationToken token)
        {
            if (_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateConfigApi(_transport);
            return ValueTask.FromResult<IConfigApi>(result);
        }

        // --
        public async ValueTask<IEventApi> GetEventApi(CancellationToken token)
        {
            // Because this method is async, a missing transport faults the returned ValueTask
            // instead of throwing before return as the other getters do. Callers only see the
            // exception when they await.
            if (_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateEventApi(_transport);
            return result;
        }

        // --
        public ValueTask<IGrubberApi> GetGrubberApi(CancellationToken token)
        {
            if (_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateGrubberApi(_transport);
            return ValueTask.FromResult<IGrubberApi> (result);
        }

        // --
        public ValueTask<IPersonApi> GetPersonApi(CancellationToken token)
        {
            // No person API exists for this version, so this throws as soon as it is called,
            // before anything is returned.
            throw new NotSupportedException();
        }

        // --
        public ValueTask<IVerifyApi> GetVerifyApi(CancellationToken token)
        {
            if (_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateVerifyApi(_transport);
            return ValueTask.FromResult<IVerifyApi> (result);
        }

        // --
        public ValueTask<IStateApi> GetStateApi(CancellationToken token)
        {
            if(_transport is null)
                throw new CoreException("Transport is null");
            var result = _apiFactory.CreateStateApi(_transport);
            return ValueTask .FromResult<IStateApi> (result);
        }

        // --
        public async IAsyncEnumerable<object> Connect(
            ConnectionSettings settings, 
            [System.Runtime.CompilerServices.EnumeratorCancellation]CancellationToken token
            )
        {
            // Release connection on exit
            var release = Defer.Make(() => _transportProvider.Disconnect(settings));
            // Disposing the deferral runs Disconnect with the same settings on every exit path.
            // That includes a consumer that stops enumerating early and an exception raised
            // anywhere below.
            using (release)
            {
                // Set connection and report it as state object
                _transport = await _transportProvider.Connect(settings, token);
                // Yielded only after _transport is set, so a consumer that sees IsConnected can
                // already call the API getters.
                yield return new ConnectionState()
                {
                    IsConnected = true
                };

                // Resolve device
                var percoDevice = await _repository.GetDevice(x => x.Address == settings.Address, token);
                // A null lookup means no record has this address, so a new one is created and
                // saved with an empty MAC and type, which lets the fill-in below apply to it.
                if (percoDevice is null)
                    percoDevice = await createDevice(settings, token);
                var gruberApi = await GetGrubberApi(token);
                using (gruberApi)
                {
                    var config = await gruberApi.GetDevice(token);
                    if (percoDevice is not null)
                    {
                        // Update device info
                        if (config.IsOK && string.IsNullOrEmpty(percoDevice.MacAddress) && string.IsNullOrEmpty(percoDevice.Type))
                        {
                            // Runs only when both fields are still empty, so stored values are
                            // never overwritten. For a new device whose config call succeeds, both
                            // are copied from the settings, and a null value becomes an empty
                            // string.
                            percoDevice.MacAddress = config.Result.Settings["mac"]?.ToString() ?? "";
                            percoDevice.Type = config.Result.Settings["type_device"]?.ToString() ?? "";
                        }
                        // Saves the record whenever one exists, even when nothing above changed
                        // it.
                        await _repository.UpdateDevice(percoDevice, token);
                    }

                    var stateApi = await GetStateApi(token);
                    using (stateApi)
                    {
                        var eventApi = await GetEventApi(token);
                        using (eventApi)
                        {
                            // Fork stream proccing
                            var buffer = Channel.CreateUnbounded<object>();
                            // The producers run on a linked token, cancelled and awaited once the
                            // consumer leaves this loop, before the APIs are disposed.
                            using var processCts = CancellationTokenSource.CreateLinkedTokenSource(token);
                            // Both producers start before reading begins and share the channel's
                            // single writer. Because the channel is unbounded, their writes never
                            // wait for the reader.
                            var evnTask = processEvents(eventApi, buffer, processCts.Token);
                            var stateTask = processStates(stateApi, buffer, processCts.Token);

                            // Both producers complete the writer in their finally blocks, so the
                            // stream ends as soon as either producer stops. One failing or
                            // finishing ends the read and stops the other.
                            try
                            {
                                // Ends normally once a producer completes the writer. The outer
                                // token also stops the read directly.
                                await foreach (object? item in buffer.Reader.ReadAllAsync(token))
                                {
                                    yield return item;
                                }
                            }
                            finally
                            {
                                // Cancelling the linked source stops whichever producer is still
                                // running before the awaits below and before the APIs are
                                // disposed.
                                processCts.Cancel();
                                try
                                {
                                    // All producer exceptions are swallowed here, including the
                                    // cancellation just requested. As a result, the stream ends
                                    // without surfacing why a producer stopped.
                                    await Task.WhenAll(evnTask, stateTask);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        // --
        async Task processStates(IStateApi api, Channel<object> buffer, CancellationToken token)
        {
            try
            {
                // Polls until cancelled. A cancelled Delay or GetPercoStates throws, and that
                // exception leaves the loop through the finally block.
                while (!token.IsCancellationRequested)
                {
                    var getStateResult = await api.GetPercoStates(token);
                    // A failed poll writes nothing, but the loop still waits the full interval
                    // before trying again.
                    if (getStateResult.IsOK)
                    {
                        await buffer.Writer.WriteAsync(getStateResult.Result, token);
                    }
                    await Task.Delay(_options.PollingInterval, token);
                }
            }
            finally
            {
                // TryComplete is used because the other producer may already have completed the
                // writer. A second call returns false instead of throwing.
                buffer.Writer.TryComplete();
            }
        }

        // --
        async Task processEvents(IEventApi api, Channel<object> buffer, CancellationToken token)
        {
            try
            {
                // When the device's event stream ends, the finally block completes the channel.
                // That ends Connect's output even though state polling could have continued.
                await foreach (var item in api.GetEvent(token))
                {
                    await buffer.Writer.WriteAsync(item, token);
                }
            }
            finally
            {
                buffer.Writer.TryComplete();
            }
        }

        // --
        async Task<PercoDevice> createDevice(ConnectionSettings settings, CancellationToken token)
        {
            // A new record starts with LastId 0, a fresh Guid, a default DateTimeOffset and no
            // time zones.
            var device = new PercoDevice();
            {
                device.Type = "";
                device.Address = settings.Address;
                device.LastId = 0;
                device.MacAddress = "";
                device.PercoDeviceId = Guid.NewGuid();
                device.DeviceTimeZoneOffset = new DateTimeOffset();
                device.TimeZones = new List<PercoTimeZone>();
            }
            _logger.LogInformation(DriverConsts.LogId, "Perco: Created new device {0} {1}", device.Address, device.PercoDeviceId);
            // Stored through the same UpdateDevice call that Connect uses for existing records,
            // before the record is returned to Connect.
            await _repository.UpdateDevice(device, token);

            return device;
        }
    }
}
