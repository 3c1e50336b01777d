/*
 * Runs every call into the vendor SDK for one controller and its child devices on a single
 * dedicated background thread. Public async methods wrap their work in a delegate, queue it, and
 * return a task that the owner thread completes after running the delegate. The same thread's loop
 * drains the queue and, while listening is active, polls the controller and writes states, events
 * and poll errors into a channel writer supplied by the caller. Creating the owner thread also
 * sets the owner thread id and device manager, and SDK clients are created with that id. Shutdown
 * stops the loop and disconnects and disposes the clients and device manager on that same thread.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.exceptions;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using Microsoft.Extensions.Logging;
using SdkClient = dralaria.driver.biosmart2.module.sdk.models.base_models.BaseBioSmartSdkClient;
using SdkDeviceManager = dralaria.driver.biosmart2.module.dsdk.DeviceManager;

namespace dralaria.driver.biosmart2.module.sdk;

public sealed class ControllerClient : IDisposable
{
    /// <summary>
    /// Serial this instance was built for; used for the thread name and in log messages.
    /// </summary>
    private readonly uint _controllerSerial;
    private readonly ILogger _logger;

    /// <summary>
    /// Pending work from other threads; only the owner thread dequeues it.
    /// </summary>
    private readonly ConcurrentQueue<WorkItemBase> _workQueue = new();
    /// <summary>
    /// Wakes the owner loop early: set when work is queued, when polling is activated and on
    /// shutdown; otherwise the loop sleeps for the poll interval.
    /// </summary>
    private readonly ManualResetEventSlim _workAvailable = new(initialState: false);
    private readonly object _startLock = new();

    private Thread? _thread;
    /// <summary>
    /// Id of the owner thread, set by that thread before start-up is signalled. RunAsync compares
    /// against it to run work inline, and it is passed to every SDK client the factory creates.
    /// </summary>
    private int _ownerThreadId;
    /// <summary>
    /// Cleared only after cleanup and a final queue drain, so it reads true for as long as the
    /// thread can still run queued work.
    /// </summary>
    private volatile bool _running;
    private volatile bool _shutdownRequested;
    /// <summary>
    /// Lets ensureStarted block until the new thread has set its id and created the device manager.
    /// </summary>
    private ManualResetEventSlim? _threadReady;

    private SdkDeviceManager? _deviceManager;
    private SdkClient? _controllerSdkClient;
    private SdkClient[] _childSdkClients = [];

    /// <summary>
    /// Polling state below is written by activateEventPolling and deactivateEventPolling and read
    /// by the loop on each pass.
    /// </summary>
    private bool _listening;
    private ChannelWriter<object>? _eventWriter;
    private BaseBioSmartController? _listenController;
    private CancellationToken _listenToken;
    /// <summary>
    /// Also used as the idle wait timeout when nothing is listening.
    /// </summary>
    private int _pollIntervalMs = 2000;

    public ControllerClient(uint controllerSerial, ILogger logger)
    {
        _controllerSerial = controllerSerial;
        _logger = logger;
    }

    public uint ControllerSerial => _controllerSerial;

    /// <summary>
    /// Picks the controller that owns an object. Example: a controller with serial 100 gives 100, a
    /// reader with serial 7 and parent 100 gives 100, and a non-controller with no parent gives its
    /// own serial.
    /// </summary>
    public static uint ResolveControllerSerial(BaseBioSmartObject obj)
    {
        if (obj is BaseBioSmartController) return obj.SerialNumber;
        if (obj.SerialNumberOfParent.HasValue) return obj.SerialNumberOfParent!.Value;
        return obj.SerialNumber;
    }

    /// <summary>
    /// Creates a client, runs one piece of work on its owner thread, then shuts the client down.
    /// The finally block waits for the thread to exit even when the work throws.
    /// </summary>
    public static async Task<T> RunTemporaryAsync<T>(uint controllerSerial, ILogger logger, Func<ControllerClient, T> work, CancellationToken cancellationToken = default)
    {
        using var client = new ControllerClient(controllerSerial, logger);
        try
        {
            // The delegate closes over the client, so the work can call the client's other
            // members. From the owner thread those calls run inline.
            return await client.RunAsync(() => work(client), cancellationToken);
        }
        finally
        {
            await client.ShutdownAsync();
        }
    }

    /// <summary>
    /// Starts the owner thread at most once while _thread is null. The lock stops concurrent
    /// callers from starting two threads.
    /// </summary>
    private void ensureStarted()
    {
        lock (_startLock)
        {
            if (_thread != null) return;
            _threadReady = new ManualResetEventSlim(initialState: false);
            _running = true;
            _thread = new Thread(threadMain)
            {
                IsBackground = true,
                Name = $"BioSmart2-{_controllerSerial}",
            };
            _thread.Start();
            // Waiting here guarantees that _ownerThreadId and _deviceManager are set before any
            // caller compares thread ids or queues work that uses them.
            _threadReady.Wait();
        }
    }

    /// <summary>
    /// Connects the controller and its children on the owner thread and returns the serials of the
    /// connected children. Any earlier clients are disposed first, so calling it again replaces the
    /// whole set.
    /// </summary>
    public Task<uint[]> InitializeAsync(BaseBioSmartController controller, ushort connectTimeout, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            disposeConnectedClients();
            var controllerHDevice = _deviceManager!.AddDevice(controller.DsdkType, controller.SerialNumber);
            var controllerSdkClient = SdkClientFactory.CreateControllerClient(
                controller.DsdkType, _deviceManager.HLib, controllerHDevice, controller.Address, controller.Port, _ownerThreadId);
            // The client is stored before Connect, so a failed connect still leaves it where later
            // re-initialization or cleanup can dispose it.
            _controllerSdkClient = controllerSdkClient;

            if (!controllerSdkClient.Connect(connectTimeout))
            {
                throw new BioSmartException(controller.Address, controller.Port, controllerSdkClient.LastError, controller.SerialNumber);
            }

            // A failure to set the time is only logged and does not stop initialization.
            if (controller.SyncTimeOnStart)
            {
                trySetTimeOnStart(controller, controllerSdkClient);
            }

            var childSerials = new List<uint>();
            // If the controller lacks the SearchChildren feature, the list stays empty and the
            // method returns an empty array.
            if (controllerSdkClient.HasFeature(Features.SearchChildren)
                && !controllerSdkClient.SearchChild(ref childSerials))
            {
                throw new BioSmartException(controller.Address, controller.Port, controllerSdkClient.LastError, controller.SerialNumber);
            }

            var childClients = new SdkClient[childSerials.Count];
            for (int i = 0; i < childSerials.Count; i++)
            {
                // Values returned by SearchChild are used as device handles for creating the child
                // clients.
                var childHDevice = childSerials[i];
                var childSdkClient = SdkClientFactory.CreateChildClient(_deviceManager, childHDevice, _ownerThreadId);
                if (!childSdkClient.Connect(connectTimeout))
                {
                    throw new BioSmartException(controller.Address, controller.Port, controllerSdkClient.LastError, controller.SerialNumber);
                }
                childClients[i] = childSdkClient;
            }

            // The field is assigned only after every child has connected. A failure on any child
            // throws before this point.
            _childSdkClients = childClients;
            // Serials come from the created clients, not from the search list.
            return childClients.Select(c => c.Serial).ToArray();
        }, cancellationToken);

    /// <summary>
    /// Activation is queued with no cancellation token so it is always applied. listenToken is
    /// checked on each loop pass before polling.
    /// </summary>
    public Task StartListeningAsync(ChannelWriter<object> eventWriter, BaseBioSmartController controller, int pollIntervalMs, CancellationToken listenToken)
        => RunAsync(() =>
        {
            activateEventPolling(eventWriter, controller, pollIntervalMs, listenToken);
        }, CancellationToken.None);

    public Task StopListeningAsync()
    {
        // Before any thread exists there is nothing to stop. This check also avoids starting a
        // thread just to clear polling state.
        if (_thread == null) return Task.CompletedTask;
        return RunAsync(() => deactivateEventPolling(), CancellationToken.None);
    }

    /// <summary>
    /// Sets the exit flag, clears polling state and wakes the loop so it does not wait out the poll
    /// interval. The returned task joins the thread on the thread pool and then clears _thread.
    /// </summary>
    public Task ShutdownAsync()
    {
        if (_thread == null) return Task.CompletedTask;
        _shutdownRequested = true;
        deactivateEventPolling();
        _workAvailable.Set();
        return Task.Run(() =>
        {
            _thread!.Join();
            _thread = null;
        });
    }

    /// <summary>
    /// Blocks the caller until the owner thread has exited.
    /// </summary>
    public void Dispose() => ShutdownAsync().ConfigureAwait(false).GetAwaiter().GetResult();

    /// <summary>
    /// The relay, firmware, time and user-count methods below return the SDK result together with
    /// the client's LastError instead of throwing. An unknown serial still throws from
    /// getClientBySerial.
    /// </summary>
    public Task<(bool Success, int LastError)> OpenRelayAsync(uint serial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(serial);
            var success = client.OpenRelay();
            return (success, client.LastError);
        }, cancellationToken);

    public Task<(bool Success, int LastError)> CloseRelayAsync(uint serial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(serial);
            var success = client.CloseRelay();
            return (success, client.LastError);
        }, cancellationToken);

    public Task<(bool Success, string? Firmware, int LastError)> GetFirmwareVersionAsync(uint serial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(serial);
            var success = client.GetFirmware(out var fw);
            return (success, fw, client.LastError);
        }, cancellationToken);

    public Task<(bool Success, int LastError)> SetTimeAsync(uint serial, DateTime time, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(serial);
            var success = client.SetTime(time);
            return (success, client.LastError);
        }, cancellationToken);

    public Task<(bool Success, uint UserCount, uint UserMaxCount, int LastError)> GetUserCountAsync(uint serial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(serial);
            var success = client.GetUserCount(out var userCount, out var userMaxCount);
            return (success, userCount, userMaxCount, client.LastError);
        }, cancellationToken);

    /// <summary>
    /// Throws a BioSmartException carrying the device address, port, SDK error and serial when the
    /// parameters are rejected. TryApplySysParamsAsync returns false in that case instead.
    /// </summary>
    public Task ApplySysParamsAsync(BaseBioSmartObject device, List<DeviceSDK.DSDK_SYS_PARAMETER> sysParams, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(device.SerialNumber);
            if (!client.SetSystemParameters(sysParams))
            {
                throw new BioSmartException(device.Address, device.Port, client.LastError, device.SerialNumber);
            }
        }, cancellationToken);

    public Task<bool> TryApplySysParamsAsync(BaseBioSmartObject device, List<DeviceSDK.DSDK_SYS_PARAMETER> sysParams, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(device.SerialNumber);
            return client.SetSystemParameters(sysParams);
        }, cancellationToken);

    public Task ApplyIoConfigAsync(BaseBioSmartOutput output, CancellationToken cancellationToken)
    {
        // The event list is built on the calling thread before queuing, so reading the maps keyed
        // by each available event happens outside the owner thread. ToList makes this eager.
        var ioConfig = output.AvailableEvents.Select(eventId =>
                new DeviceSDK.DSDK_IO_EVENT
                {
                    out_code = (ushort)output.Output,
                    event_code = (ushort)eventId,
                    start_value = output.ActiveLevelMap[eventId],
                    period = output.PeriodMap[eventId],
                    count = output.CountMap[eventId],
                })
            .ToList();

        return RunAsync(() =>
        {
            var client = getClientBySerial(output.SerialNumber);
            if (!client.SetIOConfig(ioConfig))
            {
                throw new BioSmartException(output.Address, output.Port, client.LastError, output.SerialNumber);
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Finds the device that stores users: the reader itself if it has the User feature, otherwise
    /// its parent if that has it, otherwise null. Example: reader 7 without the feature and parent
    /// 100 with it gives 100.
    /// </summary>
    public Task<uint?> ResolveUserTargetSerialAsync(BaseBioSmartReader reader, CancellationToken cancellationToken)
        => RunAsync<uint?>(() =>
        {
            if (getClientBySerial(reader.SerialNumber).HasFeature(Features.User))
            {
                return reader.SerialNumber;
            }

            if (reader.SerialNumberOfParent is { } parentSerial &&
                getClientBySerial(parentSerial).HasFeature(Features.User))
            {
                return parentSerial;
            }

            return null;
        }, cancellationToken);

    public Task<int> AddScheduleAsync(uint sdkSerial, DeviceSDK.DSDK_SCHEDULE_DATA scheduleData, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(sdkSerial);
            // Returns 0 on success and the SDK error code otherwise.
            return client.AddSchedule(scheduleData) ? 0 : client.LastError;
        }, cancellationToken);

    public Task<bool> HasFeatureAsync(uint deviceSerial, Features feature, CancellationToken cancellationToken)
        => RunAsync(() => getClientBySerial(deviceSerial).HasFeature(feature), cancellationToken);

    public Task<(bool Success, int LastError, bool IsRfid)> AddUserAsync(uint sdkSerial, DeviceSDK.DSDK_USER_DATA userData, List<DeviceSDK.DSDK_USER_TEMPLATE> templates, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(sdkSerial);
            // Passes an empty list as the third argument. IsRfid reports whether the resolved
            // client is the RFID client type.
            var success = client.AddUser(userData, templates, new List<uint>());
            return (success, client.LastError, client is BioSmartRfidSdkClient);
        }, cancellationToken);

    public Task<(bool Success, int LastError)> RemoveUserAsync(uint sdkSerial, uint personId, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(sdkSerial);
            // Only uid is filled in; the SDK removes the user by that id.
            var success = client.RemoveUser(new DeviceSDK.DSDK_USER_DATA { uid = personId });
            return (success, client.LastError);
        }, cancellationToken);

    public Task<(bool Success, int LastError)> InitControllerAsync(uint controllerSerial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(controllerSerial);
            var success = client.Init();
            return (success, client.LastError);
        }, cancellationToken);

    public Task<bool> GetFirmwareAsync(uint controllerSerial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(controllerSerial);
            var success = client.GetFirmware(out _);
            return success;
        }, cancellationToken);

    /// <summary>
    /// Returns the SDK client together with the created reader. The client stays in this instance's
    /// lists and is disconnected and disposed by cleanup on shutdown.
    /// </summary>
    public Task<(BaseBioSmartControlReader? Reader, SdkClient Client)> TryCreateControlReaderAsync(BaseBioSmartReader reader, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var sdkClient = getClientBySerial(reader.SerialNumber);
            return (BaseBioSmartControlReader.Create(sdkClient), sdkClient);
        }, cancellationToken);

    public Task<(bool Supported, bool Success, ulong CardCode, int LastError)> ScanCardAsync(uint readerSerial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            // Without the ScanCard feature, the result reports Supported false and a zero card
            // code without calling the scan.
            var client = getClientBySerial(readerSerial);
            if (!client.HasFeature(Features.ScanCard))
            {
                return (Supported: false, Success: false, CardCode: 0UL, client.LastError);
            }

            var success = client.ScanCard(out ulong cardCode);
            return (Supported: true, Success: success, CardCode: cardCode, client.LastError);
        }, cancellationToken);

    public Task<(bool Supported, bool Success, List<DeviceSDK.DSDK_USER_TEMPLATE> Templates, int LastError)> ScanBiometricAsync(uint readerSerial, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            var client = getClientBySerial(readerSerial);
            if (!client.HasFeature(Features.ScanBiometric))
            {
                return (Supported: false, Success: false, Templates: new List<DeviceSDK.DSDK_USER_TEMPLATE>(), client.LastError);
            }

            // Both scan settings are left at zero.
            var scanSettings = new DeviceSDK.DSDK_SCAN_SETTINGS
            {
                finger_id = 0,
                required_quality = 0,
            };

            List<DeviceSDK.DSDK_USER_TEMPLATE> templates = [];
            var success = client.ScanBiometric(ref scanSettings, ref templates);
            return (Supported: true, Success: success, Templates: templates, client.LastError);
        }, cancellationToken);

    /// <summary>
    /// Synchronous: blocks the caller until the owner thread has created the client, or runs inline
    /// on that thread. The client is not connected here. It becomes the controller client that
    /// lookup and polling use.
    /// </summary>
    internal SdkClient CreateControllerClientForDiscovery(DeviceSDK.DSDKTypes dsdkType, uint serialNumber, ushort port, string address)
        => runOnOwnerThread(() =>
        {
            var hDevice = _deviceManager!.AddDevice(dsdkType, serialNumber);
            var client = SdkClientFactory.CreateControllerClient(dsdkType, _deviceManager.HLib, hDevice, address, port, _ownerThreadId);
            _controllerSdkClient = client;
            return client;
        });

    /// <summary>
    /// The new child client is not added to _childSdkClients, so getClientBySerial does not find
    /// it.
    /// </summary>
    internal SdkClient CreateChildClientForDiscovery(uint hdevice)
        => runOnOwnerThread(() => SdkClientFactory.CreateChildClient(_deviceManager!, hdevice, _ownerThreadId));

    /// <summary>
    /// Runs on the owner thread through a queued work item. The Set makes the loop poll on its next
    /// pass instead of finishing its current wait.
    /// </summary>
    private void activateEventPolling(
        ChannelWriter<object> eventWriter,
        BaseBioSmartController controller,
        int pollIntervalMs,
        CancellationToken listenToken)
    {
        _eventWriter = eventWriter;
        _listenController = controller;
        _pollIntervalMs = pollIntervalMs;
        _listenToken = listenToken;
        _listening = true;
        _workAvailable.Set();
    }

    /// <summary>
    /// Clears the flag and the writer, so the next loop pass neither polls nor publishes. The
    /// listen token and poll interval are kept.
    /// </summary>
    private void deactivateEventPolling()
    {
        _listening = false;
        _eventWriter = null;
        _listenController = null;
    }

    private void trySetTimeOnStart(BaseBioSmartController controller, SdkClient controllerSdkClient)
    {
        // Uses local time, and the same value is sent and logged.
        var time = DateTime.Now;
        if (controllerSdkClient.HasFeature(Features.SetTime)
            && controllerSdkClient.SetTime(time))
        {
            _logger.LogInformation(DriverConsts.LogId, "Set time to {Time} for controller. Serial: {Serial}, Type: {Type}", time, controller.SerialNumber, controller.InternalType);
        }
        else
        {
            // HasFeature is asked again to tell a missing feature apart from a failed command.
            var errorMessage = !controllerSdkClient.HasFeature(Features.SetTime)
                ? "Controller does not support SetTime feature"
                : "Failed to execute SetTime command";

            _logger.LogError(DriverConsts.LogId,
                "{ErrorMessage}. Serial: {Serial}, Type: {Type}, Time: {Time}",
                errorMessage, controller.SerialNumber, controller.InternalType, time);
        }
    }

    /// <summary>
    /// Looks at the controller client first, then the children in order, and returns the first
    /// match. Throws when nothing matches, including before InitializeAsync has run.
    /// </summary>
    private SdkClient getClientBySerial(uint serialNumber)
    {
        if (_controllerSdkClient?.Serial == serialNumber)
        {
            return _controllerSdkClient;
        }

        foreach (var child in _childSdkClients)
        {
            if (child.Serial == serialNumber)
            {
                return child;
            }
        }

        throw new InvalidOperationException($"SdkClient with serial = {serialNumber} was not found in controller client");
    }

    private SdkClient requireControllerClient() =>
        _controllerSdkClient ?? throw new InvalidOperationException("Controller sdk client is not initialized on owner thread");

    /// <summary>
    /// Blocks the calling thread until the work finishes. Called on the owner thread, it runs the
    /// work inline, so it cannot wait on itself.
    /// </summary>
    private T runOnOwnerThread<T>(Func<T> work)
        => RunAsync(work, CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();

    private Task RunAsync(Action work, CancellationToken cancellationToken)
        => RunAsync(() =>
        {
            work();
            return true;
        }, cancellationToken);

    /// <summary>
    /// Runs the delegate on the owner thread and returns its result as a task. Exceptions from the
    /// delegate become faulted tasks when queued, but are thrown directly when run inline.
    /// </summary>
    private Task<T> RunAsync<T>(Func<T> work, CancellationToken cancellationToken)
    {
        ensureStarted();

        // Running inline on the owner thread avoids a deadlock when queued work calls another
        // public method of this class.
        if (Thread.CurrentThread.ManagedThreadId == _ownerThreadId)
        {
            return Task.FromResult(work());
        }

        // Asynchronous continuations keep awaiting code off the owner thread, so callers cannot
        // block the work loop.
        var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        enqueue(new WorkItem<T>(work, tcs));

        if (cancellationToken.CanBeCanceled)
        {
            // Cancellation only completes the task as canceled. The queued item still runs later,
            // and its TrySetResult has no effect on the already canceled task.
            cancellationToken.Register(() => tcs.TrySetCanceled(cancellationToken));
        }

        return tcs.Task;
    }

    private void threadMain()
    {
        // Set before _threadReady is signalled so that ensureStarted returns only after the id and
        // device manager exist.
        _ownerThreadId = Environment.CurrentManagedThreadId;
        _deviceManager = new SdkDeviceManager();
        _threadReady!.Set();

        try
        {
            // Each pass drains the queue first, then polls if listening, then waits. Work that
            // wakes the loop early also triggers a poll. Example: with a 2000 ms interval, a call
            // queued after 500 ms causes a poll about 500 ms after the previous one.
            while (_running && !_shutdownRequested)
            {
                processWorkQueue();

                if (_listening && !_listenToken.IsCancellationRequested)
                {
                    pollController();
                }

                // The reset comes after the wait, and the next pass drains the queue first. Items
                // queued between the wait returning and the reset are therefore still run.
                _workAvailable.Wait(_pollIntervalMs);
                _workAvailable.Reset();
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConsts.LogId, ex, "Controller client thread failed for serial = {Serial}", _controllerSerial);
        }
        finally
        {
            // Cleanup runs on the owner thread because the SDK clients were created with its
            // thread id. _running is cleared only after cleanup; work queued meanwhile still runs,
            // so that no caller waits on a thread that has ended.
            cleanupOnThread();
            // Runs anything queued during cleanup, so those callers' tasks still complete.
            processWorkQueue();
            _running = false;
        }
    }

    private void processWorkQueue()
    {
        while (_workQueue.TryDequeue(out var item))
        {
            item.Execute();
        }
    }

    /// <summary>
    /// Reads new log records and relay state from the controller and publishes them. State is
    /// written before events. TryWrite fails when the channel will not take more, and those items
    /// are counted and logged as dropped.
    /// </summary>
    private void pollController()
    {
        try
        {
            var controllerClient = requireControllerClient();
            if (!controllerClient.IsConnected)
            {
                throw new InvalidOperationException($"Device isn't connected. Serial = {_controllerSerial}");
            }

            var eventsRaw = new List<DeviceSDK.DSDK_LOG_RECORD>();
            DeviceSDK.DSDK_RELAY_STATE? relayState = null;
            // The lists are filled through ref parameters. relayState can remain null, and then no
            // state object is published for this pass.
            if (!controllerClient.ReadEventsAndStates(ref eventsRaw, ref relayState))
            {
                throw new BioSmartException(controllerClient.Address, controllerClient.Port, controllerClient.LastError, controllerClient.Serial);
            }

            BaseBioSmartState? controllerState = null;
            if (relayState.HasValue)
            {
                controllerState = BaseBioSmartState.CreateWithConnection(controllerClient, eventsRaw, relayState.Value);
            }

            if (_eventWriter != null)
            {
                var dropped = 0;

                if (controllerState != null && !_eventWriter.TryWrite(controllerState))
                {
                    dropped++;
                }

                foreach (var eventRaw in eventsRaw)
                {
                    // Each raw log record becomes one event object written to the channel.
                    var bioSmartEvent = BioSmartEvent.Create(eventRaw);
                    if (!_eventWriter.TryWrite(bioSmartEvent))
                    {
                        dropped++;
                    }
                }

                if (dropped > 0)
                {
                    _logger.LogWarning(DriverConsts.LogId, "Dropped {Dropped} poll events for controller serial = {Serial}", dropped, _controllerSerial);
                }
            }

            if (_listenController != null)
            {
                _logger.LogInformation(DriverConsts.LogId, "Poll cycle for controller serial = {Serial}", _listenController.SerialNumber);
            }
        }
        catch (OperationCanceledException)
        {
            // ignored.
        }
        catch (Exception ex)
        {
            try
            {
                // Throws when no controller client exists. That case is caught below so that
                // polling still gets deactivated.
                var controllerClient = requireControllerClient();
                _logger.LogTrace(DriverConsts.LogId, ex, "Poll failed for controller serial = {Serial}", _controllerSerial);

                if (_eventWriter != null)
                {
                    var dropped = 0;
                    var state = BaseBioSmartState.CreateWithoutConnection(controllerClient);
                    if (!_eventWriter.TryWrite(state))
                    {
                        dropped++;
                    }

                    if (!_eventWriter.TryWrite(ex))
                    {
                        dropped++;
                    }

                    if (dropped > 0)
                    {
                        _logger.LogWarning(DriverConsts.LogId, "Dropped {Dropped} poll error events for controller serial = {Serial}", dropped, _controllerSerial);
                    }
                }
            }
            catch (Exception publishEx)
            {
                _logger.LogTrace(DriverConsts.LogId, publishEx, "Failed to publish poll error for serial = {Serial}", _controllerSerial);
            }

            deactivateEventPolling();
        }
    }

    /// <summary>
    /// Disposes the children before the controller and clears both fields so that lookups stop
    /// finding them. The clients are not disconnected first, unlike in cleanupOnThread.
    /// </summary>
    private void disposeConnectedClients()
    {
        foreach (var child in _childSdkClients)
        {
            child.Dispose();
        }

        _childSdkClients = [];
        _controllerSdkClient?.Dispose();
        _controllerSdkClient = null;
    }

    /// <summary>
    /// Runs only on the owner thread as the loop exits. Each client is disconnected if connected,
    /// then disposed, with children before the controller. Each client has its own try block, so
    /// one failure does not stop the rest. The device manager is disposed after all clients.
    /// </summary>
    private void cleanupOnThread()
    {
        try
        {
            deactivateEventPolling();

            // Children are cleaned here only when a controller client exists.
            if (_controllerSdkClient != null)
            {
                foreach (var child in _childSdkClients)
                {
                    try
                    {
                        if (child.IsConnected)
                        {
                            child.Disconnect();
                        }

                        child.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(DriverConsts.LogId, ex, "Failed to dispose child client on controller shutdown");
                    }
                }

                try
                {
                    if (_controllerSdkClient.IsConnected)
                    {
                        _controllerSdkClient.Disconnect();
                    }

                    _controllerSdkClient.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.LogError(DriverConsts.LogId, ex, "Failed to dispose controller client on shutdown");
                }

                _childSdkClients = [];
                _controllerSdkClient = null;
            }

            _deviceManager?.Dispose();
            _deviceManager = null;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConsts.LogId, ex, "Failed to cleanup controller client for serial = {Serial}", _controllerSerial);
        }
    }

    /// <summary>
    /// Queue first, then signal, so the woken loop always finds the item.
    /// </summary>
    private void enqueue(WorkItemBase item)
    {
        _workQueue.Enqueue(item);
        _workAvailable.Set();
    }

    /// <summary>
    /// Gives the queue one element type for work items with different result types.
    /// </summary>
    private abstract class WorkItemBase
    {
        public abstract void Execute();
    }

    private sealed class WorkItem<T> : WorkItemBase
    {
        private readonly Func<T> _work;
        private readonly TaskCompletionSource<T> _tcs;

        public WorkItem(Func<T> work, TaskCompletionSource<T> tcs)
        {
            _work = work;
            _tcs = tcs;
        }

        /// <summary>
        /// The Try methods leave a task that was already canceled untouched instead of throwing on
        /// the owner thread.
        /// </summary>
        public override void Execute()
        {
            try
            {
                _tcs.TrySetResult(_work());
            }
            catch (Exception ex)
            {
                _tcs.TrySetException(ex);
            }
        }
    }
}
