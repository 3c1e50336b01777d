/*
 * Tracks which BioSmart controllers are being listened to, keyed by controller serial number, and
 * starts or stops the per-controller listeners. Starting first stops any listener already
 * registered for that serial, obtains a client from the registry, starts it with a linked
 * cancellation source and records the state. Stopping removes the entry under a lock, then stops
 * the client, cancels and disposes the source outside it. The lock guards only the dictionary,
 * because awaiting inside a lock statement is not allowed.
 */
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.sdk;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Channels;

namespace dralaria.driver.biosmart2.module.api;
/// <summary>
/// Thread-safe coordinator of controller listeners.
/// </summary>
internal sealed class BioSmartApiListenCoordinator
{
    private readonly object _stateLock = new();
    /// <summary>
    /// Holds at most one entry per serial; always read and changed while holding _stateLock.
    /// </summary>
    private readonly Dictionary<uint, ControllerListenState> _listenMap = new();

    private readonly IControllerClientRegistry _registry;
    private readonly ILogger _logger;
    private readonly BioSmartOptions _options;

    /// <summary>
    /// Everything needed to shut down one listener: the controller handed back to the caller on
    /// stop, the source to cancel, and the client to stop.
    /// </summary>
    private sealed record ControllerListenState(
        BaseBioSmartController Controller,
        CancellationTokenSource Cts,
        ControllerClient Client);

    // ---------------------------------------------------------------------------------

    /// <summary>
    /// Default constructor
    /// </summary>
    public BioSmartApiListenCoordinator(
        IControllerClientRegistry registry,
        ILogger logger,
        BioSmartOptions options)
    {
        _registry = registry;
        _logger = logger;
        _options = options;
    }

    /// <summary>
    /// Start listening for a specific controller device.
    /// </summary>
    public async Task StartListenController(
        BaseBioSmartController controller,
        ChannelWriter<object> eventWriter, 
        CancellationToken token)
    {
        // Restarting a controller that is already listening replaces its listener rather than
        // running two for the same serial.
        await StopListenController(controller.SerialNumber);

        _logger.LogInformation(DriverConsts.LogId, "Start listening controller with serial = {Serial}", controller.SerialNumber);

        // Linked to the caller's token, so the listener ends either when the caller cancels or
        // when this coordinator cancels it on stop.
        var cts = CancellationTokenSource.CreateLinkedTokenSource(token);

        var client = _registry.GetOrCreateClient(controller.SerialNumber);

        // Options give the interval in seconds while the client takes milliseconds; for example, 5
        // seconds becomes 5000.
        int pollMs = (int)(_options.PollingIntervalInSeconds * 1000);
        await client.StartListeningAsync(eventWriter, controller, pollMs, cts.Token);
       
        // The state is recorded only after StartListeningAsync returns, so a start that throws
        // leaves no entry in the map.
        lock (_stateLock)
        {
            _listenMap[controller.SerialNumber] = new ControllerListenState(
                controller,
                cts,
                client);
        }

        _logger.LogInformation(DriverConsts.LogId, "Started listening controller with serial = {Serial}", controller.SerialNumber);
    }

    /// <summary>
    /// Stop listening for a specific controller device.
    /// </summary>
    public Task <BaseBioSmartController?> StopListenController(BaseBioSmartController controller)
    {
        return StopListenController(controller.SerialNumber);
    }

    /// <summary>
    /// Stop listening for a specific controller device.
    /// </summary>
    public async Task<BaseBioSmartController?> StopListenController(uint serialNumberOfController)
    {
        _logger.LogInformation(DriverConsts.LogId, "Stop listening controller with serial = {Serial}", serialNumberOfController);

        ControllerListenState? state;
        lock (_stateLock)
        {
            // Removal under the lock means that, of concurrent stops for one serial, only one gets
            // the state and does the shutdown; the others return null.
            if (!_listenMap.Remove(serialNumberOfController, out state))
            {
                _logger.LogInformation(DriverConsts.LogId, "controller with serial = {Serial} is already stopped", serialNumberOfController);
                return null;
            }
        }

        if (state is null)
            return null;

        try
        {
            // The client is stopped before the token is cancelled; a cancellation exception from
            // either step is swallowed, and the source is disposed in every case.
            await state.Client.StopListeningAsync();
            state.Cts.Cancel();
        }
        catch (OperationCanceledException)
        {
            // Ignore cancellation-related exceptions
        }
        finally
        {
            state.Cts.Dispose();
        }

        _logger.LogInformation(DriverConsts.LogId, "Stopped listening controller with serial = {Serial}", serialNumberOfController);
        return state.Controller;
    }

    /// <summary>
    /// Stop all active listeners.
    /// </summary>
    public async Task StopListenAllControllers()
    {
        ControllerListenState[] states;

        lock (_stateLock)
        {
            // Taking a snapshot and clearing the map under the lock, then shutting down outside
            // it, keeps new starts from being blocked while listeners stop one after another.
            states = _listenMap.Values.ToArray();
            _listenMap.Clear();
        }

        foreach (var state in states)
        {
            try
            {
                await state.Client.StopListeningAsync();
                state.Cts.Cancel();
            }
            catch (OperationCanceledException)
            {
                // Ignore cancellation-related exceptions
            }
            finally
            {
                state.Cts.Dispose();
            }
        }
    }
}
