/*
 * Runs an Elsys device on top of the base Driver over ElsysApi. DownloadConfiguration yields the
 * root and then each top-level KSK unit with its subtree, built recursively by fillUnit.
 * PerformAction turns an action into a command and reports the outcome as a localized
 * SYSTEM_MESSAGE event. PostInitialize migrates the database, publishes initial states, then
 * loops: it connects, streams API objects into data-bus models, and on failure marks the link lost
 * and retries after five seconds until the token is cancelled. A settings change on the root
 * restarts that loop.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;


// ReSharper disable once ForCanBeConvertedToForeach

// ReSharper disable ConvertTypeCheckToNullCheck

// ReSharper disable SuggestBaseTypeForParameterInConstructor
// ReSharper disable ReplaceSubstringWithRangeIndexer

// ReSharper disable MethodHasAsyncOverload

namespace dralaria.driver.elsys.module.service;

internal class ElsysDriver(
    ILogger<ElsysDriver> logger,
    IMediator mediator,
    IStringLocalizer<ElsysDriver> stringLocalizer,
    IServiceProvider provider,
    IDbContextFactory<ElsysContext> elsysContextFactory,
    IElsysRepository repository)
    : Driver<ElsysApi>(logger, mediator, stringLocalizer)
{
    public override string AsmName => "dralaria.driver.elsys";
    public override string Brand => "TwinPro";
    public override string Model => "Elsys";
    public override string ServiceOwner => "AX_ELSYS2";
    public override string Version => "1.0.0";

    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        RootNode<ElsysApi> root,
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Both configuration download and actions need DeviceLogic already set on the root.
        if (root.DeviceLogic == null)
            throw new CoreException("Elsys. Service is not initialized", CoreError.UnhandledErrorNumber);

        Logger.LogInformation(DriverConstants.LOG_ID, "Elsys. Download configuration: {Uid}", root.Uid);

        // The root goes out first with an empty parent uid, so consumers receive it before any
        // unit that refers to it.
        yield return ("", root);

        await foreach (var elsysKsk in root.DeviceLogic.LoadConfiguration(token))
        {
            // Each top-level KSK becomes an AX_ELSYS2_KSK unit under the root, keyed by its SDK
            // id, address and name.
            var kcc = await base.ConstructUnit(root.Uid, "AX_ELSYS2_KSK", elsysKsk.Name,
                new Dictionary<string, object?>
                {
                    ["sdk_id"] = elsysKsk.Id,
                    ["sdk_addr"] = elsysKsk.Address,
                    ["sdk_name"] = elsysKsk.Name,
                }, root);
            // Yields the parent uid paired with the KSK whose whole subtree fillUnit has already
            // populated.
            yield return (root.Uid, await fillUnit(kcc, elsysKsk.Children));
        }
    }

    /// <summary>
    /// Recurses depth-first and returns the same unit it was given, with one child added per
    /// ElsysUnit; an empty list leaves the unit unchanged.
    /// </summary>
    private async Task<IUnit> fillUnit(
        IUnit unit,
        IEnumerable<ElsysUnit> elsysUnits)
    {
        foreach (var elsysChild in elsysUnits)
        {
            var idmap = new Dictionary<string, object?>
            {
                ["sdk_id"] = elsysChild.Id,
                ["sdk_addr"] = elsysChild.Address,
                ["sdk_name"] = elsysChild.Name
            };
            // Settings are written after the identity keys, so a setting whose Id equals sdk_id,
            // sdk_addr or sdk_name replaces that value.
            foreach (var param in elsysChild.Settings)
                idmap[param.Id] = param.Val;

            var unitChild = await ConstructUnit(
                unit.Uid, elsysChild.InternalType, elsysChild.Name, idmap, unit);
            unit.AddChild(await fillUnit(unitChild, elsysChild.Children));
        }

        return unit;
    }

    protected override async Task<IMessage?> PerformAction(
        RootNode<ElsysApi> root,
        IUnit unit,
        IAction action,
        CancellationToken token)
    {
        if (root.DeviceLogic == null)
            throw new CoreException("Elsys. Service is not initialized", CoreError.UnhandledErrorNumber);

        Logger.LogDebug(DriverConstants.LOG_ID, "Elsys. PerformAction: {Uid}: {Id}", unit.Uid, action.Id);
        var command = action.CreateCommand(Logger, unit);
        // The boolean from DoCommand only selects which localized text, cmnd_is_sent or
        // cmnd_is_failed, the event carries.
        return await root.DeviceLogic.DoCommand(command, token)
            ? unit.CreateEvent("SYSTEM_MESSAGE", Localizer["cmnd_is_sent"])
            : unit.CreateEvent("SYSTEM_MESSAGE", Localizer["cmnd_is_failed"]);
    }

    protected override Task UpdateSettings(
        RootNode<ElsysApi> root,
        IUnit node,
        ISettings settings,
        IDictionary<string, (object? oldVal, object? newVal)> changes,
        CancellationToken token)
    {
        // Only root changes restart the connection; changes to any other node return without
        // effect.
        if (root == node)
        {
            root.CancelTask(); // pass change by cancel
            // Started without awaiting, so UpdateSettings returns at once while the new loop runs
            // on the root's token source.
            PostInitialize(root, root.TokenSource.Token);
        }

        return Task.CompletedTask;
    }

    protected override async ValueTask PostInitialize(
        RootNode<ElsysApi> root,
        CancellationToken token)
    {
        await repository.Migrate(token);
        // A GUID with dashes stripped gives 32 hex characters; it is made once per PostInitialize
        // and reused across every reconnect.
        var sessionID = Guid.NewGuid().ToString().Replace("-", "");
        foreach (var state in StatesExtensions.GetInitialStates(root, Localizer))
            await root.DataBus.Write(state, token);

        while (!token.IsCancellationRequested)
        {
            token.ThrowIfCancellationRequested();
            // A fresh API instance per attempt, disposed when the iteration ends, whether it ends
            // normally or by exception.
            using var api = provider.GetService<ElsysApi>();
            if (api is null)
            {
                Logger.LogCritical(DriverConstants.LOG_ID, "Elsys. Service cannot be created");
                throw new CoreException("Elsys. Service cannot be created", CoreError.UnhandledErrorNumber);
            }

            await root.SetupApi(api);
            var address = root.GetIp();
            var port = root.GetPort();
            var pass = root.GetServerPassword();
            var data = new ConnectionSettings
            {
                Ip = address,
                Port = port,
                EndPoint = $"{address}:{port}",
                Password = pass,
                SessionId = sessionID
            };
            Logger.LogInformation(DriverConstants.LOG_ID, "Elsys. Connect: {EndPoint}", data.EndPoint);
            try
            {
                await foreach (var obj in api.Serve(data, token))
                {
                    // Unrecognized object types map to null and are skipped below.
                    var models = obj switch
                    {
                        Connection conn => conn.GetConnection(root, Localizer),
                        ApiEvent[] evts => evts.CreateEvents(Logger, root, Localizer),
                        ApiHWEvent[] evts => evts.CreateEvents(Logger, root, Localizer),
                        ApiState[] states => states.CreateStates(Logger, root, Localizer),
                        _ => null
                    };

                    if (models == null)
                        continue;

                    foreach (var model in models)
                        await root.DataBus.Write(model, token);
                }
            }
            catch (Exception e)
            {
                // The error event and state resets are sent only when ChangeState returns true;
                // logging and the delay happen on every failure.
                if (root.ChangeState(Localizer, "LINK_LOST"))
                {
                    var ev = root.CreateEvent("ERROR", Localizer["error"], e.Message);
                    await root.DataBus.Write(root.ListCurrentStates, token);
                    await root.DataBus.Write(ev, token);
                    // Child units fall back to their initial states, since their live states are
                    // no longer known.
                    foreach (var state in root.GetChildren().SelectMany(x => StatesExtensions.GetInitialStates(x, Localizer)))
                        await root.DataBus.Write(state, token);
                }

                Logger.LogError(DriverConstants.LOG_ID, e, "Elsys. {address} disconnected", address);
                // If the token is cancelled during the wait, Task.Delay throws and ends the loop.
                await Task.Delay(TimeSpan.FromSeconds(5), token);
            }
        }
    }
}
