/*
 * Connects each root device to a Streletz gateway and keeps it connected, passing configuration
 * download, actions, initial state reading and event processing to the injected use cases.
 * PostInitialize runs a long-lived loop for a root: it resets the states, gets a ready gateway
 * through EnsureApiReadyAsync, reads the initial states and then runs broadcast processing,
 * reconnecting after a pause whenever a pass fails. Two per-root semaphore maps keep this safe.
 * One ensures that only one PostInitialize loop runs for a root at a time. The other ensures that
 * only one caller at a time checks or rebuilds that root's gateway. Changing the root's settings
 * cancels its task and starts the loop again.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.use_cases;
using dralaria.driver.streletz.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.streletz.module.service;

/// <summary>
/// Драйвер для интеграции ISB Streletz-Integral с системой Ixraren.
/// Наследует от базового Driver и реализует специфичную логику.
/// </summary>
internal class StreletzDriver : Driver<IStreletzGateway>
{
    // Use Cases
    private readonly DownloadConfigurationUseCase _downloadConfigUseCase;
    private readonly PerformActionUseCase _performActionUseCase;
    private readonly StateManagementUseCase _stateManagementUseCase;
    private readonly ProcessBroadcastEventsUseCase _broadcastEventsUseCase;

    /// <summary>
    /// Each root lazily gets its own gate with a count of one, so a new PostInitialize for that
    /// root waits until the previous run has released it, while other roots are not affected.
    /// </summary>
    private readonly ConcurrentDictionary<RootNode<IStreletzGateway>, SemaphoreSlim> _postInitializeSemaphore = new();
    /// <summary>
    /// Guards EnsureApiReadyAsync per root, so DownloadConfiguration and PostInitialize cannot both
    /// build a gateway for the same root at once.
    /// </summary>
    private readonly ConcurrentDictionary<RootNode<IStreletzGateway>, SemaphoreSlim> _connectionSemaphore = new();
    
    public StreletzDriver(
        ILogger<StreletzDriver> logger,
        IMediator mediator,
        IStringLocalizer<StreletzDriver> stringLocalizer,
        DownloadConfigurationUseCase downloadConfigUseCase,
        PerformActionUseCase performActionUseCase,
        StateManagementUseCase stateManagementUseCase,
        ProcessBroadcastEventsUseCase broadcastEventsUseCase)
        : base(logger, mediator, stringLocalizer)
    {
        _downloadConfigUseCase = downloadConfigUseCase;
        _performActionUseCase = performActionUseCase;
        _stateManagementUseCase = stateManagementUseCase;
        _broadcastEventsUseCase = broadcastEventsUseCase;
    }
    /// <summary>
    /// These values are fixed and identify the driver to the base Driver class.
    /// </summary>
    public override string Brand { get { return "TELVANOR-SPECTR"; } }
    public override string Model { get { return "ISB Streletz-Integral API"; } }
    public override string Version { get { return "1.0.0"; } }
    public override string AsmName { get { return "dralaria.driver.streletz"; } }
    public override string ServiceOwner { get { return "AX_STRELETZ"; } }

    /// <summary>
    /// Every newly added child unit starts with the single state UNKNOWN.
    /// </summary>
    protected override async Task ChildIsAdded(RootNode<IStreletzGateway> root, IUnit parent, IUnit unit, CancellationToken token)
    {
        await unit.SetSingleState(root.DataBus, Localizer, "UNKNOWN", token);
    }

    /// <summary>
    /// Загрузка конфигурации устройства
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        RootNode<IStreletzGateway> root,
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // The root is yielded with an empty key before any connection attempt, so it has already
        // been reported even if EnsureApiReadyAsync throws.
        yield return new("", root);

        // Убеждаемся что API подключен
        await EnsureApiReadyAsync(root, token);

        // Initialize configuration use case
        var configRequest = new DownloadConfigurationRequest(
            root,
            unit,
            (parentUid, internalType, name, settings) => ConstructUnit(parentUid, internalType, name, settings, root)
        );

        // The request carries a factory bound to this root, so the use case builds units through
        // ConstructUnit, and each child is passed on as soon as it is produced.
        await foreach (var child in _downloadConfigUseCase.ExecuteAsync(configRequest, token))
        {
            yield return child;
        }
    }

    protected override async Task<IMessage?> PerformAction(RootNode<IStreletzGateway> root, IUnit unit, IAction action, CancellationToken token)
    {
        // The response message, which may be null, is returned unchanged from the use case.
        var request = new PerformActionRequest(root, unit, action);
        var response = await _performActionUseCase.ExecuteAsync(request, token);
        
        return response;
    }
    
    /// <summary>
    /// Инициализация после основной конфигурации
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IStreletzGateway> root, CancellationToken token)
    {
        Logger.LogInformation(
            DriverConst.LogId,
            "{DeviceUid} Starting PostInitialize",
            root.Uid);

        var semaphore = _postInitializeSemaphore.GetOrAdd(root, _ => new SemaphoreSlim(1, 1));

        // Wait(0) tries to take the gate without blocking, so the waiting message is logged only
        // when another run still holds it.
        if (!semaphore.Wait(0))
        {
            Logger.LogDebug(
                DriverConst.LogId,
                "{DeviceUid} Waiting for previous PostInitialize to complete",
                root.Uid);

            // If the wait is cancelled, the exception is thrown before the try block, so the
            // finally block does not release a gate that was never taken.
            await semaphore.WaitAsync(token);
        }

        Logger.LogDebug(
            DriverConst.LogId,
            "{DeviceUid} previous PostInitialize completed",
            root.Uid);
        try
        {
            // Holds the last logged error message, so a failure that repeats with the same text is
            // logged and published as DISCONNECTED only once. It is cleared after a successful
            // connect.
            string? error = null;
            var connInfo = root.GetCredentials();

            await root.SetDefaultStates(root.DataBus, Localizer, token);

            while (!token.IsCancellationRequested)
            {
                try
                {
                    var streletzApi = root.DeviceLogic;

                    // The code reconnects only when the root has no gateway or its gateway is not
                    // ready. Otherwise the existing connection is reused.
                    if (streletzApi is null || !streletzApi.IsReady)
                    {
                        streletzApi = await EnsureApiReadyAsync(root, token);

                        Logger.LogInformation(
                            DriverConst.LogId,
                            "Successfully connected to {Url} on attempt",
                            connInfo.BaseUrl);

                        await root.SetSingleState(root.DataBus, Localizer, "CONNECTED", token);
                        error = null;
                        await root.SetAddedStates(root.DataBus, Localizer, token);
                    }
                    else
                    {
                        Logger.LogDebug(
                            DriverConst.LogId,
                            "Reusing active Streletz API connection for device {DeviceUid}",
                            root.Uid);
                    }

                    // The states are read again on every run, since SetDefaultStates has just reset
                    // them and the units may have been downloaded since the last one.
                    await _stateManagementUseCase.SetupInitialStatesAsync(root, Localizer, token);

                    // Запускаем обработку событий в бесконечном цикле
                    await _broadcastEventsUseCase.ExecuteAsync(
                        root,
                        Localizer,
                        token
                    );

                    // A return inside the try block still runs the finally block, so the gate is
                    // released when the loop is cancelled.
                    if (token.IsCancellationRequested)
                        return;

                    // If the broadcast loop returned while the gateway is still connected, the
                    // loop restarts at once without a pause. Otherwise the next pass lets the
                    // readiness check decide whether to reconnect.
                    if (root.DeviceLogic?.IsConnected == true)
                    {
                        Logger.LogDebug(
                            DriverConst.LogId,
                            "Broadcast loop exited while connection is alive. Continue without reconnect for device {DeviceUid}",
                            root.Uid);
                        continue;
                    }

                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception ex) when (!token.IsCancellationRequested)
                {
                    // For example, three timeouts with the same message produce one log entry and
                    // one DISCONNECTED state, but each of them still waits the reconnect delay.
                    if (error != ex.Message)
                    {
                        error = ex.Message;

                        Logger.LogError(
                            DriverConst.LogId,
                            ex,
                            "PostInitialize failed for device {DeviceUid}: {ErrorMessage}",
                            root.Uid,
                            ex.Message);

                        await root.SetSingleState(root.DataBus, Localizer, "DISCONNECTED", token);
                    }

                    // If the token is cancelled during this pause, the exception leaves the method
                    // from inside the catch block, after the finally block has released the gate.
                    await Task.Delay(DriverConst.POST_INITIALIZE_RECONNECT_DELAY_MS, token); // Пауза перед переподключением
                }
            }
        }
        finally
        {
            semaphore.Release();
        }
    }

    private async ValueTask<IStreletzGateway> EnsureApiReadyAsync(RootNode<IStreletzGateway> root, CancellationToken token)
    {
        // Every caller waits here, even when the gateway is ready. This ensures that the readiness
        // check and any rebuild happen under one lock.
        var semaphore = _connectionSemaphore.GetOrAdd(root, _ => new SemaphoreSlim(1, 1));

        await semaphore.WaitAsync(token);
        try
        {
            var existingApi = root.DeviceLogic;

            // Fast path: a ready gateway is returned without re-authenticating.
            if (existingApi is { IsReady: true })
                return existingApi;

            if (existingApi is not null)
            {
                try
                {
                    // The code first tries to re-authenticate the existing gateway before
                    // discarding it. A failure here is only logged, and a new connection is then
                    // created.
                    await existingApi.EnsureAuthenticatedAsync(token);

                    if (existingApi.IsReady)
                        return existingApi;
                }
                catch (Exception ex)
                {
                    Logger.LogWarning(
                        DriverConst.LogId,
                        ex,
                        "Re-authentication failed for device {DeviceUid}, creating new connection",
                        root.Uid);
                }
            }

            // This is reached when there was no gateway, when re-authentication threw, or when the
            // gateway was still not ready afterwards.
            return await CreateConnectedApiAsync(root, token);
        }
        finally
        {
            semaphore.Release();
        }
    }

    private async ValueTask<IStreletzGateway> CreateConnectedApiAsync(RootNode<IStreletzGateway> root, CancellationToken token)
    {
        var connInfo = root.GetCredentials();
        var newApi = StreletzApi.Create(connInfo, Logger);

        // The new gateway is passed to the root through SetupApi before it is started and
        // authenticated. Any exception from StartAndAuthenticate propagates to the caller.
        await root.SetupApi(newApi);
        await newApi.StartAndAuthenticate(token);

        return newApi;
    }

    protected override Task UpdateSettings(
        RootNode<IStreletzGateway> rootNode,
        IUnit node,
        ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> settingsPair,
        CancellationToken token)
    {
        // Only changes to the root's settings trigger a restart. Changes on child units are
        // accepted without any action.
        if (node == rootNode)
        {
            rootNode.CancelTask();
            // PostInitialize is started without being awaited. The new run waits on the per-root
            // gate until the cancelled run has exited, and UpdateSettings returns immediately.
            _ = PostInitialize(rootNode, rootNode.Token);
        }

        return Task.CompletedTask;
    }
}
