/*
 * Opens a session with a Perco controller and hands out APIs bound to that session. Connect asks
 * TransportProvider for a transport and keeps it in _transport. It then makes sure the repository
 * has a device record for the address and fills in the MAC and type from the controller. Next it
 * starts event, state and verification producers that write into one channel, and streams their
 * items to the caller. Every Get*Api method depends on that stored transport. Until Connect has
 * set it, they throw CoreException with InvalidArgument.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.repository.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static dralaria.driver.perco.module.consts.DriverConsts;

namespace dralaria.driver.perco.module.services.perco;

/// <inheritdoc />
internal sealed class ApiV3 : IPercoApi<ApiFactoryV3>
{
    private readonly ILogger _logger;
    private readonly ILoggerFactory _loggerFactory;

    /// <summary>
    ///     Service Options
    /// </summary>
    private readonly PercoOptions _options;

    /// <summary>
    ///     Api Factory
    /// </summary>
    private readonly ApiFactoryV3 _apiFactory;

    /// <summary>
    ///     Perco Database Context
    /// </summary>
    private readonly IPercoRepository _repository;

    /// <summary>
    ///     Transport Provider
    /// </summary>
    private TransportProvider _transportProvider;
    
    /// <summary>
    /// Stays null until Connect assigns it. After that, every Get*Api call wraps this same
    /// transport.
    /// </summary>
    private PercoTransport? _transport;

    /// <summary>
    ///     Ctor
    /// </summary>
    /// <param name="lFactory"></param>
    /// <param name="percoContext"></param>
    /// <param name="apiFactory"></param>
    /// <param name="options"></param>
    public ApiV3(ILoggerFactory lFactory, IPercoRepository percoContext, ApiFactoryV3 apiFactory,
        IOptions<PercoOptions> options, TransportProvider transport)
    {
        _loggerFactory = lFactory;
        _transportProvider = transport;
        _repository = percoContext;
        _apiFactory = apiFactory;
        _logger = lFactory.CreateLogger<ApiV3>();
        _options = options.Value;
    }

    public PercoVersion Version => PercoVersion.V3;

    /// <summary>
    ///     Closes the controller connection, so a replaced session leaves no socket open.
    /// </summary>
    public void Dispose()
    {
        _transport?.Dispose();
    }

    /// <summary>
    /// Each call builds a new API object from the current transport through the factory. Connect
    /// disposes the ones it uses with using.
    /// </summary>
    public ValueTask<ICommandApi> GetCommandApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        var api = _apiFactory.CreateCommandApi(_transport);

        return ValueTask.FromResult(api);
    }

    public ValueTask<IConfigApi> GetConfigApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);
        
        var api = _apiFactory.CreateConfigApi(_transport);

        return ValueTask.FromResult(api);
    }

    public async ValueTask<IEventApi> GetEventApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        // The device is found by comparing its stored Address string with the transport address's
        // string form. The stored value must therefore be in that same form, or this throws
        // NotAvailable.
        var device = await _repository.GetDevice(x => x.Address == _transport.Address.ToString(), token);

        if (device is null)
            throw new CoreException("Transport is not available", CoreError.NotAvailable);

        var api = _apiFactory.CreateEventApi(_transport, device.PercoDeviceId);

        return api;
    }

    public ValueTask<IGrubberApi> GetGrubberApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        var api = _apiFactory.CreateGrubberApi(_transport);

        return ValueTask.FromResult(api);
    }

    public async ValueTask<IPersonApi> GetPersonApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        // Uses the same address lookup as GetEventApi, because the person API also needs the
        // stored PercoDeviceId.
        var device = await _repository.GetDevice(x => x.Address == _transport.Address.ToString(), token);

        if (device is null)
            throw new CoreException("Transport is not available", CoreError.NotAvailable);

        var api = _apiFactory.CreatePersonApi(_transport, device.PercoDeviceId);

        return api;
    }

    public ValueTask<IVerifyApi> GetVerifyApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        var api = _apiFactory.CreateVerifyApi(_transport);

        return ValueTask.FromResult(api);
    }

    public ValueTask<IStateApi> GetStateApi(CancellationToken token)
    {
        if (_transport is null)
            throw new CoreException("Transport is null", CoreError.InvalidArgument);

        var api = _apiFactory.CreateStateApi(_transport);

        return ValueTask.FromResult(api);
    }

    // NOTE: create a new device and save it to the database
    private async Task<PercoDevice> createDevice(ConnectionSettings settings, CancellationToken token)
    {
        // MacAddress and Type start empty, so IsNullOrEmpty is true for both. That is the
        // condition under which Connect fills them from the controller's reported settings.
        var device = new PercoDevice
        {
            Type = "",
            Address = settings.Address,
            LastId = 0,
            MacAddress = "",
            PercoDeviceId = Guid.NewGuid(),
            DeviceTimeZoneOffset = default,
            TimeZones = new List<PercoTimeZone>()
        };

        _logger.LogInformation(LogId, "Perco: Created new device {0} {1}", device.Address, device.PercoDeviceId);

        // UpdateDevice is how the new record gets persisted. Without this call, the next address
        // lookup would not find it.
        await _repository.UpdateDevice(device, token);
        return device;
    }

    /// <summary>
    ///     Connect
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    /// <exception cref="CoreException"></exception>
    public async IAsyncEnumerable<object> Connect(
        ConnectionSettings settings,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        // NOTE: Stop an active transport connections
        using var cleanUp = Defer.Make(() => { _transportProvider.Disconnect(settings); });

        // The deferred disconnect is registered before connecting. It therefore also runs if
        // connecting throws or the caller stops enumerating early.
        _transport = await _transportProvider.Connect(settings, token);

        // The caller learns the link is up before any repository or controller query runs, so
        // those queries can still fail after this item.
        yield return new ConnectionState { IsConnected = true };

        // createDevice runs only when no record matches settings.Address.
        var device = await _repository.GetDevice(x => x.Address == settings.Address, token) ??
                     await createDevice(settings, token);

        // NOTE: grubber Api must exists for all devices.
        var gItem = await GetGrubberApi(token);

        using var _grubberV3 = gItem;

        var configOutput = await gItem.GetDevice(token);

        if (device is not null)
        {
            // Fields are filled only when the reply is OK and both fields are still empty, so
            // values stored on an earlier connect are kept. If the controller gives no "mac" or
            // "type_device" value, an empty string is stored and both can stay empty for the next
            // connect to try again.
            if (configOutput.IsOK && string.IsNullOrEmpty(device.MacAddress) &&
                string.IsNullOrEmpty(device.Type))
            {
                device.MacAddress = configOutput.Result.Settings["mac"]?.ToString() ?? "";
                device.Type = configOutput.Result.Settings["type_device"]?.ToString() ?? "";
            }

            // Written on every connect, even when nothing changed.
            await _repository.UpdateDevice(device, token);
        }

        // NOTE: get Api Instances
        var stateApi = await GetStateApi(token);

        using var _stateApi = stateApi;

        // INFO: Event Api uses device.PercoDeviceId
        // Event Api must exists for all devices.
        var eventApi = await GetEventApi(token);
        using var _eventApi = eventApi;

        // With no capacity limit, producers never wait for space on WriteAsync. If the consumer is
        // slow, items pile up in memory.
        var buf = Channel.CreateUnbounded<object>();

        // A linked source lets the finally block stop the producers without cancelling the
        // caller's token, while cancelling the caller's token still reaches them.
        using var processCts = CancellationTokenSource.CreateLinkedTokenSource(token);

        // NOTE: start processes
        var eventProcess = processEvents(eventApi, buf, processCts.Token);
        var statProcess = processStates(stateApi, buf, processCts.Token);

        var verifyApi = await GetVerifyApi(token);

        var verifyProcess = processVerification(verifyApi, buf, processCts.Token);

        // This loop ends when any producer completes the channel or the token is cancelled.
        // Leaving it stops and awaits the producers, then disposes the APIs and runs the deferred disconnect.
        try
        {
            // ReadAllAsync ends once the writer is completed, after items already written are
            // drained. Each producer completes the writer when it ends, so the first one to stop
            // ends the stream for all. After that, WriteAsync in the remaining producers throws,
            // and their catch logs it.
            await foreach (var item in buf.Reader.ReadAllAsync(token))
            {
                // NOTE: push events and requests
                if (item is PercoStateCollection array)
                    foreach (var state in array.States)
                        yield return state;
                else
                    yield return item;
            }
        }
        finally
        {
            // Cancelling first releases producers blocked on polling delays or streams, so WhenAll
            // can finish. Their exceptions are caught inside each producer.
            processCts.Cancel();
            await Task.WhenAll(eventProcess, statProcess, verifyProcess);
        }
    }

    /// <summary>
    ///     Listen for STATUS by polling
    /// </summary>
    /// <param name="api"></param>
    /// <param name="buffer"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    private async Task processStates(IStateApi api, Channel<object> buffer, CancellationToken token)
    {
        _logger.LogDebug(LogId, "States stream is setup");

        try
        {
            while (!token.IsCancellationRequested)
            {
                // Every poll gets its own timeout source linked to the outer token. Either the
                // timeout or the outer cancellation cancels that request.
                using var timeoutToken = CancellationTokenSource.CreateLinkedTokenSource(token);

                timeoutToken.CancelAfter(_options.TransportTimeout);

                var response = await api.GetPercoStates(timeoutToken.Token);

                // A failed reply skips both the write and the delay, so the next poll starts at
                // once. For example, with a 1 s PollingInterval, successful polls are spaced by at
                // least 1 s, but failed ones repeat back to back.
                if (!response.IsOK)
                    continue;

                await buffer.Writer.WriteAsync(response.Result, token);
                await Task.Delay(_options.PollingInterval, token);
            }
        }
        catch (Exception e)
        {
            // Any exception, including cancellation or a closed channel, ends polling for good. It
            // is logged as a warning and not retried.
            _logger.LogWarning(LogId, e, "Stat process has finished {Message}", e.Message);
        }
        finally
        {
            // TryComplete is used because another producer may already have completed the writer.
            // In that case it returns false instead of throwing.
            buffer.Writer.TryComplete();
        }
    }

    /// <summary>
    ///     Listen for EVENTS
    /// </summary>
    /// <param name="api"></param>
    /// <param name="buffer"></param>
    /// <param name="token"></param>
    private async Task processEvents(IEventApi api, Channel<object> buffer, CancellationToken token)
    {
        try
        {
            // Each event is forwarded unchanged. When the event stream ends or throws, the channel
            // is completed, which ends Connect's stream.
            await foreach (var item in api.GetEvent(token))
                await buffer.Writer.WriteAsync(item, token);
        }
        catch (Exception e)
        {
            _logger.LogWarning(LogId, e, "Event process has finished {Message}", e.Message);
        }
        finally
        {
            buffer.Writer.TryComplete();
        }
    }

    /// <summary>
    ///     Listen for Verification requests
    /// </summary>
    /// <param name="api"></param>
    /// <param name="buffer"></param>
    /// <param name="token"></param>
    private async Task processVerification(IVerifyApi api, Channel<object> buffer, CancellationToken token)
    {
        try
        {
            // Verification requests are passed through as received. The caller handles them
            // alongside events and states from the same stream.
            await foreach (var item in api.HandleRequests(token))
            {
                await buffer.Writer.WriteAsync(item, token);
            }
        }
        catch (Exception e)
        {
            _logger.LogWarning(LogId, e, "Verification process has finished {Message}", e.Message);
        }
        finally
        {
            // Like the other producers, finishing here completes the shared channel for everyone.
            buffer.Writer.TryComplete();
        }
    }
}
