/*
 * Keeps one connection loop per root node against an IVaultApi service. Each loop logs in, pings,
 * writes connection events and unit states to the root's DataBus, then turns each polled batch
 * into events and states. Loops are chained per root uid in _loops, so a restarted loop waits
 * until the loop it replaces has ended. A change to the server address, login or password cancels
 * the root's task, disposes the current API and starts a new loop. Configuration download yields
 * the root first, then each unit with its owner uid. Actions parse the action id into a numeric
 * command and answer with a SYS_INFO event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vault.service;

public class VaultDriver : dralaria.lib.driver.abstraction.Driver<dralaria.driver.vault.module.api.IVaultApi>
{
    private readonly dralaria.primitives.service.interfaces.IFactory _factory;
    private readonly dralaria.primitives.service.interfaces.IUidGenerator<dralaria.primitives.poco.interfaces.IUnit> _uidGenerator;
    private readonly Microsoft.Extensions.Logging.ILogger<VaultDriver> _logger;
    /// <summary>
    /// Used by Loop to create a fresh DI scope on every pass, so each reconnect attempt resolves
    /// its own IVaultApi instance.
    /// </summary>
    private readonly Microsoft.Extensions.DependencyInjection.IServiceScopeFactory _provider;
    private DateTime dateTimeMsg;

    public override string Brand => "ASSA-ABLOY";

    public override string Model => "VAULT-NEXT";
    
    public override string Version => "1.0.0";
    
    public override string AsmName => "dralaria.driver.vault";

    public override string ServiceOwner => "VAULT_ROOT";

    public VaultDriver(
        dralaria.primitives.service.interfaces.IFactory factories,
        Microsoft.Extensions.Logging.ILogger<VaultDriver> logger,
        MediatR.IMediator mediator,
        Microsoft.Extensions.Localization.IStringLocalizer<VaultDriver> stringLocalizer,
        Microsoft.Extensions.DependencyInjection.IServiceScopeFactory serviceProvider,
        dralaria.primitives.service.interfaces.IUidGenerator<dralaria.primitives.poco.interfaces.IUnit> uidGenerator) : base(logger, mediator, stringLocalizer)
    {
        _factory = factories;
        _logger = logger;
        _uidGenerator = uidGenerator;
        _provider = serviceProvider;
    }

    /// <summary>
    /// The loop last started for each root. A loop started again (after a download or a settings change) runs once
    /// the loop it replaces has ended, so that loop's DISCONNECT comes before the new connection's states, not over them.
    /// </summary>
    private readonly Dictionary<string, Task> _loops = new();

    protected override System.Threading.Tasks.ValueTask PostInitialize(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root,
        CancellationToken token)
    {
        // The lock guards _loops, because UpdateSettings can call this while another call is
        // reading or replacing the entry. On the first call for a root, GetValueOrDefault returns
        // a completed task, so Loop starts at once. A later call chains onto the stored task.
        // ContinueWith is given no options, so the new loop runs whether the old one finished,
        // faulted or was cancelled. Unwrap turns the Task<Task> into one task that completes when
        // the new Loop does.
        lock (_loops)
            return new(_loops[root.Uid] = _loops.GetValueOrDefault(root.Uid, Task.CompletedTask)
                .ContinueWith(_ => Loop(root, token).AsTask()).Unwrap());
    }

    private async System.Threading.Tasks.ValueTask Loop(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root,
        CancellationToken token)
    {
        _logger.LogInformation("PostInitialize started for Root='{RootName}' (Uid={Uid})", root.Name, root.Uid);

        // Only cancellation ends this loop. Every failed stage either continues after a delay or
        // falls into the catch, which also delays before the next pass.
        while (!token.IsCancellationRequested)
        {
            using var scope = _provider.CreateScope();

            // write prebaked states for initial states (Blocked etc.)
            var preStates = dralaria.driver.vault.module.extensions.ProtegeDriver.GetInitialStates(root, Localizer);
            if (preStates is not null && preStates.StatesCollection.Count > 0)
            {
                _logger.LogDebug("Writing {Count} pre-baked states to DataBus", preStates.StatesCollection.Count);
                await root.DataBus.Write(preStates, token);
            }

            _logger.LogDebug("PostInitialize cycle tick...");
            try
            {
                // A missing IVaultApi registration throws here. The catch below handles it like
                // any other failure: the root is marked disconnected, and the loop waits 10
                // seconds and tries again.
                var api = await root.SetupApi(scope.ServiceProvider.GetService<dralaria.driver.vault.module.api.IVaultApi>() ??
                                                   throw new dralaria.primitives.server.exceptions.CoreException("Vault API service cannot be initialized", dralaria.primitives.CoreError.Server));
                
                _logger.LogDebug("IVaultApi resolved: {ApiType}", api.GetType().Name);

                // Resolve connection params
                var baseUrl  = root.Settings.Get<string>("ip_server", "http://localhost");     // see setting ip_server
                var login    = root.Settings.Get<string>("login_vault", "admin");
                var password = root.Settings.Get<string>("password", "password");
                var appId    = "password";

                _logger.LogInformation("Logging in to {Url} as '{User}'", baseUrl, login);
                var loggedIn = await api.Login(baseUrl, login, password, appId, token);
                // A failed login waits 10 seconds before the next pass. A failed ping waits only
                // 5. Either way the next pass opens a new scope and writes the pre-states again.
                if (!loggedIn)
                {
                    _logger.LogWarning("Vault login failed. Retrying in 10 seconds...");
                    await dralaria.driver.vault.module.extensions.ProtegeDriver.SetDisconnected(root, root, Localizer);
                    await Task.Delay(10000, token);
                    continue;
                }

                var pinged = await api.Ping(token);
                if (pinged)
                {
                    // The CONNECT event and the root's current states are written only when
                    // SetConnected returns true. When it returns false, the loop goes straight on
                    // to the initial states.
                    if (dralaria.driver.vault.module.extensions.ProtegeDriver.SetConnected(root, Localizer))
                    {
                        _logger.LogInformation("Root node CONNECTED to Vault API");
                        await root.DataBus.Write(dralaria.primitives.@extension.EventExtension.CreateEvent(root, "CONNECT", Localizer["connect"]));
                        await root.DataBus.Write(root.ListCurrentStates, token);
                    }
                }
                else
                {
                    _logger.LogWarning("Vault Ping failed after login. Retrying...");
                    await dralaria.driver.vault.module.extensions.ProtegeDriver.SetDisconnected(root, root, Localizer);
                    await Task.Delay(5000, token);
                    continue;
                }

                // initial states for all units
                _logger.LogInformation("Fetching initial states for all units...");
                // Initial states for the root and its units are streamed and written one at a
                // time, and this finishes before polling begins.
                await foreach (var state in dralaria.driver.vault.module.extensions.ProtegeDriver.SetInitialState(root, api, Localizer, token))
                {
                    await root.DataBus.Write(state, token);
                }
                _logger.LogInformation("Finished fetching initial states.");

                // start polling
                _logger.LogInformation("Starting Vault API polling...");
                // If Poll ends without throwing, the outer while runs again: a new scope, a new
                // login and new initial states.
                await foreach (var batch in api.Poll(root, Localizer, token))
                {
                    // The batch may be null. The count only chooses the log message, and the batch
                    // is still passed as is to GetEvents and GetStates.
                    var packageCount = batch?.Count ?? 0;
                    if (packageCount == 0)
                    {
                        _logger.LogDebug("Received empty batch from Poll");
                    }
                    else
                    {
                        _logger.LogDebug("Processing batch of {Count} events from Poll", packageCount);
                    }
                    
                    var events = dralaria.driver.vault.module.extensions.ProtegeDriver.GetEvents(root, batch, Localizer);
                    await root.DataBus.Write(events, token);

                    var states = dralaria.driver.vault.module.extensions.ProtegeDriver.GetStates(root, batch, Localizer);
                    // Only active states raise an event, and it is raised on the node that owns
                    // the state. The text is looked up with the lower-cased state name, so a state
                    // "ALARM" reads the localizer key "alarm". The whole collection, inactive
                    // states included, is written afterwards.
                    foreach (var state in states.StatesCollection.Where(s => s.IsActive))
                    {
                        var owner = root.GetNode(state.Uid);
                        if (owner is not null)
                        {
                            var ev = dralaria.primitives.@extension.EventExtension.CreateEvent(owner, state.State, Localizer[state.State.ToLower()]);
                            await root.DataBus.Write(ev, token);
                        }
                        else
                        {
                            _logger.LogWarning("State '{State}' refers to unknown unit Uid={Uid}", state.State, state.Uid);
                        }
                    }

                    await root.DataBus.Write(states, token);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the pass marks the root disconnected and waits 10 seconds before
                // retrying.
                _logger.LogError("PostInitialize error: " + ex.Message);
                // ensure store states Disconnected
                await dralaria.driver.vault.module.extensions.ProtegeDriver.SetDisconnected(root, root, Localizer);
                await Task.Delay(10000, token);
            }
        }

        _logger.LogInformation("PostInitialize loop finished.");
        
        // отключается физический контроллер от драйвера
        await dralaria.driver.vault.module.extensions.ProtegeDriver.SetDisconnected(root, root, Localizer);
    }

    /// <summary>
    /// Does its work only when DeviceLogic is already set up. It writes the root's pre-baked states
    /// again, then the initial states of the added unit only, and always defers to the base method
    /// last.
    /// </summary>
    protected override async System.Threading.Tasks.Task ChildIsAdded(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root, dralaria.primitives.poco.interfaces.IUnit parent, dralaria.primitives.poco.interfaces.IUnit unit,
        CancellationToken token)
    {
        // initial states for all units
        var api = root.DeviceLogic;
        if (api is not null)
        {
            var preStates = dralaria.driver.vault.module.extensions.ProtegeDriver.GetInitialStates(root, Localizer);
            if (preStates is not null && preStates.StatesCollection.Count > 0)
            {
                _logger.LogDebug("Writing {Count} pre-baked states to DataBus", preStates.StatesCollection.Count);
                await root.DataBus.Write(preStates, token);
            }

            await foreach (var state in dralaria.driver.vault.module.extensions.ProtegeDriver.SetInitialState(unit, api, Localizer, token))
            {
                await root.DataBus.Write(state, token);
            }
        }
        
        await base.ChildIsAdded(root, parent, unit, token);
    }

    protected override async IAsyncEnumerable<(string, dralaria.primitives.poco.interfaces.IUnit)> DownloadConfiguration(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root, dralaria.primitives.poco.interfaces.IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Needs an API that Loop has already set up. Without one, the download fails at once.
        var api = root.DeviceLogic
                  ?? throw new dralaria.primitives.server.exceptions.CoreException(Localizer["api_not_initialized"], dralaria.primitives.CoreError.Server);

        // A failed ping throws a CoreException with CoreError.Logic before anything is yielded.
        // The caller then receives no units at all, not even the root.
        var pinged = await api.Ping(token);
        if (!pinged)
        {
            // выкидываем драйвер в Disconnected
            throw new dralaria.primitives.server.exceptions.CoreException(Localizer["ping_failed_check_connection"], dralaria.primitives.CoreError.Logic);
        }

        _logger.LogInformation("Starting configuration download from Vault API.");

        // root
        yield return ("", root);

        await foreach (var (ownerUid, item) in api.GetConfiguration(root, token).WithCancellation(token))
        {
            _logger.LogDebug("Yielding unit '{Name}' (Uid={Uid}) under OwnerUid={OwnerUid}", item?.Name, item?.Uid, ownerUid);
            yield return (ownerUid, item);
                
            // Adds at least 10 ms per unit. A configuration of 500 units therefore takes at least
            // about 5 seconds.
            await Task.Delay(10, token); // give control to runtime
        }

        _logger.LogInformation("Configuration download completed.");
    }

    protected override async System.Threading.Tasks.Task<dralaria.primitives.poco.interfaces.IMessage> PerformAction(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root, dralaria.primitives.poco.interfaces.IUnit unit, dralaria.primitives.poco.interfaces.messages.IAction action,
        CancellationToken token)
    {
        var api = root.DeviceLogic
                  ?? throw new dralaria.primitives.server.exceptions.CoreException(Localizer["api_not_initialized"], dralaria.primitives.CoreError.Server);

        // -1 stands for a missing id_device. Such a unit gets a SYS_INFO error event and no
        // command is sent.
        var entityId = unit.Settings.Get<int>("id_device", -1);
        if (entityId == -1)
        {
            _logger.LogWarning("PerformAction aborted: unit '{UnitName}' has no id_device", unit.Name);
            return dralaria.primitives.@extension.EventExtension.CreateEvent(root, "SYS_INFO", Localizer["SYS_INFO".ToLower()], Localizer["action_error_no_id"]);
        }

        // ACTION_{панель}_{уровень v}
        var actionParts = action.Id.Split('_');
        
        // The id must split into exactly three parts on '_', the first being "ACTION" and the
        // other two integers. "ACTION_3_7" gives type 3 and id 7. "ACTION_3", "ACTION_x_7" and
        // "CMD_3_7" are rejected.
        if (actionParts.Length != 3
            || actionParts[0] != "ACTION"
            || !int.TryParse(actionParts[1], out var apiActionType) 
            || !int.TryParse(actionParts[2], out var apiActionId))
        {
            _logger.LogWarning("Invalid action format: '{ActionId}'. Expected 'command_{{type}}_{{id}}'.", action.Id);
            return dralaria.primitives.@extension.EventExtension.CreateEvent(root, "SYS_INFO", Localizer["SYS_INFO".ToLower()], Localizer["action_not_found"]);
        }

        // The action's "time" setting, 0 when absent, is passed through to SendCommand.
        var timeRele = action.Settings.Get<int>("time", 0);

        _logger.LogInformation("Performing action on device '{UnitName}' (EntityId: {EntityId}). API Command: EntityType={ApiType}, ActionId={ApiActionId}", 
            unit.Name, entityId, apiActionType, apiActionId);

        var result = await api.SendCommand(entityId, apiActionType, apiActionId, timeRele, token);

        _logger.LogInformation("Action result for '{UnitName}' (EntityId={EntityId}): {Result}", 
            unit.Name, entityId, result ? "SUCCESS" : "FAILED");

        // The result event is always raised on the root, not on the acted-on unit. Only its text
        // differs between success and failure.
        return dralaria.primitives.@extension.EventExtension.CreateEvent(root, "SYS_INFO", Localizer["SYS_INFO".ToLower()],
            result ? Localizer["action_done"] : Localizer["action_error"]);
    }
    
    protected override Task UpdateSettings(dralaria.lib.driver.abstraction.RootNode<dralaria.driver.vault.module.api.IVaultApi> root, dralaria.primitives.poco.interfaces.IUnit node, dralaria.primitives.poco.interfaces.ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes,
        CancellationToken token)
    {
        // Only these three keys, the ones Loop reads to log in, trigger a restart. Any other
        // change is ignored here.
        if (changes.Any(x => x.Key == "ip_server") ||
            changes.Any(x => x.Key == "login_vault") ||
            changes.Any(x => x.Key == "password"))
        {
            // The order matters. CancelTask comes first so the running loop leaves its while and
            // writes its DISCONNECT. The API is then disposed. PostInitialize is called last with
            // root.TokenSource.Token as read after the cancel. Through _loops the new loop starts
            // only after the old one has finished. Its returned task is not awaited, so this
            // method returns at once.
            _logger.LogInformation("Settings changed (URL/USERNAME/PASSWORD). Restarting driver loop...");
            
            // остановить предыдущую задачу запуска драйвера

            root.CancelTask();

            var api = root.DeviceLogic;
            if (api is not null)
            {
                _logger.LogDebug("Disposing current IVaultApi instance");
                // The disposed instance is not cleared from DeviceLogic here. The new loop
                // installs its own instance through SetupApi.
                api.Dispose();
            }

            // запустить новый цикл драйвера
            PostInitialize(root, root.TokenSource.Token);
        }
        else
        {
            _logger.LogDebug("Settings updated with no critical keys; nothing to restart.");
        }

        // Returns a completed task whether or not a restart began, since the new loop runs on its
        // own chained task.
        return Task.CompletedTask;
    }
}
