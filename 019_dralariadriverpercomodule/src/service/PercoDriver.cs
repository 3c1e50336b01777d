/*
 * Drives each controller through its own session. PostInitialize loops, building an ApiV3 and
 * connecting it, then dispatches what the connection streams. A per-root TaskCompletionSource in
 * _sessions lets downloads, actions and uploads wait until the current attempt reports connected.
 * handle writes connection changes, states and events to the root's data bus and answers
 * verification requests. UpdateSettings restarts the loop only when a connection setting really
 * changes.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.extensions;
using dralaria.driver.perco.module.services.perco;
using dralaria.driver.perco.module.unit.child;
using dralaria.driver.perco.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.dto;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.perco.module.service;

/// <summary>
/// PERCo S-30 controller: one protocol v3 session per device; its states, events and verification
/// requests go to the device's data bus, and actions, settings and uploads go through the session.
/// </summary>
public class PercoDriver : Driver<IPercoApi>
{
    /// <summary>
    /// The root settings whose change restarts the session. The "port" key is read with a default
    /// of 80.
    /// </summary>
    private static readonly string[] ConnectionParams = [Params.ADDRESS, "port", Params.PASS, Params.IS_SERVER];

    private readonly IServiceProvider _provider;
    private readonly IMapper _mapper;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IVerificationLogic _verificationLogic;
    private readonly PercoOptions _options;
    /// <summary>
    /// One session signal per root Uid. Each attempt replaces it, so a waiter still holding the
    /// previous signal is released only by its timeout.
    /// </summary>
    private readonly ConcurrentDictionary<string, TaskCompletionSource> _sessions = new();

    public override string Brand => DriverConsts.BRAND;
    public override string Model => DriverConsts.MODEL;
    public override string Version => DriverConsts.VERSION;
    public override string AsmName => DriverConsts.ASM;
    public override string ServiceOwner => DeviceObjects.DEVICE;

    public PercoDriver(ILogger<PercoDriver> logger, IMediator mediator, IStringLocalizer<PercoDriver> localizer,
        IServiceProvider provider, IMapper mapper, IDataProvider<Person> personProvider, IVerificationLogic verificationLogic,
        IOptions<PercoOptions> options)
        : base(logger, mediator, localizer)
    {
        _options = options.Value;
        _provider = provider;
        _mapper = mapper;
        _personProvider = personProvider;
        _verificationLogic = verificationLogic;
    }

    /// <summary>
    /// Connects on the root's own token and reconnects five seconds after the session ends; a
    /// failed connection is reported as a system event with its error.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IPercoApi> root, CancellationToken token)
    {
        // The initial states are published before the first connect.
        await root.SetInitStates(root.DataBus, Localizer, token);

        while (!token.IsCancellationRequested)
        {
            // RunContinuationsAsynchronously keeps waiters in session from running inside the
            // connect loop when TrySetResult fires.
            var session = _sessions[root.Uid] = new(TaskCreationOptions.RunContinuationsAsynchronously);
            // Every attempt resolves a fresh ApiV3 and stores it on the root.
            var api = await root.SetupApi(_provider.GetRequiredService<ApiV3>());
            try
            {
                await foreach (var item in api.Connect(getConnectionSettings(root), token))
                {
                    // Only the first connected state completes the signal; TrySetResult ignores
                    // later ones.
                    if (item is ConnectionState { IsConnected: true })
                        session.TrySetResult();
                    await handle(root, api, item, token);
                }
            }
            catch (Exception ex) when (!token.IsCancellationRequested)
            {
                Logger.LogError(DriverConsts.LogId, "Perco {address}: {message}", root.Settings.Get(Params.ADDRESS, ""), ex.Message);
                await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, ex.Message), default);
            }

            // However the session ended, the root is marked disconnected. UpdateConnection returns
            // nulls when the state did not change, and then nothing is written.
            var (states, ev) = root.UpdateConnection(Localizer, false);
            if (states is not null && ev is not null)
            {
                await root.DataBus.Write(states, default);
                await root.DataBus.Write(ev, default);
            }

            // ContinueWith swallows the cancellation from Task.Delay, so the loop ends through its
            // own test.
            await Task.Delay(TimeSpan.FromSeconds(5), token).ContinueWith(_ => { });
        }
    }

    private async ValueTask handle(RootNode<IPercoApi> root, IPercoApi api, object item, CancellationToken token)
    {
        switch (item)
        {
            case ConnectionState connection:
                var (states, ev) = root.UpdateConnection(Localizer, connection.IsConnected);
                if (states is not null && ev is not null)
                {
                    await root.DataBus.Write(states, token);
                    await root.DataBus.Write(ev, token);
                }
                break;
            // GetState and GetEvent return null when there is nothing to publish; such items are
            // dropped.
            case StateOutput state when root.GetState(Localizer, state) is { } changed:
                await root.DataBus.Write(changed, token);
                break;
            case EventOutput output when await root.GetEvent(Localizer, output, api, _personProvider, Logger, token) is { } message:
                await root.DataBus.Write(message, token);
                break;
            case VerifyOutput verify:
                // Each verification request opens its own verify API, which is disposed once the
                // request has been handled.
                using (var verifyApi = await api.GetVerifyApi(token))
                    await root.ProceedVerificationRequest(verifyApi, _verificationLogic, verify, token);
                break;
        }
    }

    /// <summary>
    /// A request that comes while the session is being set up waits for it, at most the transport
    /// timeout; without a session the protocol client raises its own error.
    /// </summary>
    private async ValueTask<IPercoApi> session(RootNode<IPercoApi> root, CancellationToken token)
    {
        // Without an entry nothing waits. When TransportTimeout elapses, the wait's error is
        // swallowed and the call goes on with whatever API the root holds.
        if (_sessions.TryGetValue(root.Uid, out var session))
            await session.Task.WaitAsync(_options.TransportTimeout, token).ContinueWith(_ => { }, token);

        // When the root holds no API, this throws Unavailable.
        return root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.Unavailable);
    }

    /// <summary>
    /// Verification is switched on for the connection when any reader in the tree verifies. The
    /// port defaults to 80.
    /// </summary>
    private static ConnectionSettings getConnectionSettings(RootNode<IPercoApi> root)
        => new(root.Settings.Get(Params.ADDRESS, ""),
               root.Settings.Get(Params.PASS, ""),
               root.Settings.Get(Params.TYPE_DEVICE, ""),
               root.Settings.Get(Params.IS_SERVER, false),
               root.GetNodes().OfType<Reader>().Any(r => r.IsVerify),
               root.Settings.Get("port", 80));

    /// <summary>
    /// The controller's settings are copied onto the root, then each top-level device is yielded
    /// with its subtree.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IPercoApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var api = await session(root, token);
        using var grubber = await api.GetGrubberApi(token);

        var config = await grubber.DownloadConfiguration(token);
        if (!config.IsOK)
            throw new CoreException(config.Error, CoreError.Unavailable);

        // The first mapping turns the configuration into the root itself, with the root passed
        // through the mapping context under "root".
        yield return (string.Empty, _mapper.Map<IUnit>(config.Result, x => x.Items["root"] = root));

        // The mapped pairs' parents are discarded, and every yielded unit is attached directly
        // under the root.
        foreach (var (_, child) in _mapper.Map<IEnumerable<(IUnit, IUnit)>>(config.Result, x => x.Items["root"] = root))
            yield return (root.Uid, child);
    }

    /// <summary>
    /// A command the controller carries out is answered with a command event on the unit; one it
    /// refuses throws.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IPercoApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        var api = await session(root, token);

        ApiResult result;
        // The user count goes out as a separate sys-info event carrying the number. The action
        // still returns the generic executed event.
        if (unit is RootNode<IPercoApi> && action.Id == DeviceReacts.GET_USER_COUNT)
        {
            using var grubber = await api.GetGrubberApi(token);
            var count = await grubber.PerformAction(action.Id, token);
            if (count.IsOK)
                await root.DataBus.Write(root.CreateEvent(Events.SYS_INFO, Localizer.GetSysMsg(), string.Format(Localizer["user_count"], count.Result)), token);
            result = new ApiResult(count.IsOK, count.Error, count.ErrorCode);
        }
        else if (unit is RootNode<IPercoApi>)
        {
            // Any other root action goes to the configuration API.
            using var config = await api.GetConfigApi(token);
            result = await config.PerformAction(action.Id, token);
        }
        else
        {
            using var command = await api.GetCommandApi(token);
            // A reader is commanded through the executor that has it as a child, together with the
            // action's settings. A reader without such an executor, or any other unit, gets a
            // failed result with code -1 and the call throws.
            result = unit switch
            {
                Executor executor => await command.PerformAction(executor.GetCommandParams(), action.Id, token),
                Reader reader when root.GetNodes().OfType<Executor>().FirstOrDefault(x => x.GetChild(reader.Uid) is not null) is { } executor
                    => await command.PerformAction(executor.GetCommandParams(reader, action.Settings), action.Id, token),
                Pad pad => await command.PerformAction(pad.GetCommandParams(), action.Id, token),
                _ => new ApiResult(false, string.Empty, -1)
            };
        }

        if (!result.IsOK)
            throw new CoreException($"{Localizer.GetCommandFailed()}: {Localizer.GetReactLocalization(unit, action.Id)} ({result.ErrorCode})", CoreError.Unavailable);

        return unit.CreateEvent(Events.CMND_EXECUTE_SUCCESS, Localizer.GetCommandExecuted(), Localizer.GetReactLocalization(unit, action.Id));
    }

    /// <summary>
    /// A change of the root's connection settings restarts the session; other settings reach the
    /// controller with the next configuration upload.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IPercoApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // A key in the change list restarts the session only when its old and new values differ.
        if (node == root && changes.Any(x => ConnectionParams.Contains(x.Key) && !Equals(x.Value.oldVal, x.Value.newVal)))
        {
            root.CancelTask();
            // The new loop runs on root.Token and is not awaited.
            _ = PostInitialize(root, root.Token);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Sends each executor's access settings, its readers with their verification devices, and the
    /// verification rules of all executors.
    /// </summary>
    protected override async IAsyncEnumerable<ConfigProgress> UploadConfiguration(RootNode<IPercoApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        var api = await session(root, token);
        using var config = await api.GetConfigApi(token);

        // Only the root's direct executor children are sent, and each executor's readers are taken
        // from its own children.
        var executors = root.GetChildren().OfType<Executor>().ToList();
        var exReaders = executors.Select(x => (x, x.GetChildren().OfType<Reader>())).ToList();
        // The total counts the executors, the readers and the final verification step. For
        // example, 2 executors with 3 readers each give 9 steps: 22.2% after the executors, 88.9%
        // after the readers, then 100.
        var total = executors.Count + exReaders.Sum(x => x.Item2.Count()) + 1;
        var done = 0;

        foreach (var executor in executors)
        {
            var result = await config.Setup(executor, token);
            // A failed executor setup is reported with its message, and the upload goes on.
            yield return new ConfigProgress(++done * 100f / total, executor.Name, result.IsOK ? null : result.Message);
        }

        await foreach (var result in config.UploadConfig(root, exReaders, token))
            yield return new ConfigProgress(Math.Min(++done * 100f / total, 99), result.Result.Name, result.IsOK ? null : result.Error);

        var verify = await config.SetupVerify(executors, token);
        yield return new ConfigProgress(100, root.Name, verify.IsOK ? null : verify.Message);
    }
}
