/*
 * Drives Telnemex devices under a root node: it downloads the device list as child units, polls
 * the device API in a loop, writes the resulting states and events to the root's data bus, and
 * runs alarm actions on request. A dictionary keyed by device id holds one data titrator per
 * device. PostInitialize fills it for existing children and ChildIsAdded for new ones, and
 * PerformAction and event processing read it. A settings change touching connection or titrator
 * keys cancels the root's task and starts initialization again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.consts;
using dralaria.driver.telnemex.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.telnemex.module.service;

public class TelnemexDriver : Driver<ITelnemexApi>
{
    private readonly System.IServiceProvider _provider;
    /// <summary>
    /// Keyed by each unit's device id; looking up a device with no entry throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, dralaria.lib.data_titrator.service.IDataTitrator> _dataTitrators;

    public override string Brand { get => TelnemexConsts.BRAND; }
    public override string Model { get => TelnemexConsts.MODEL; }
    public override string Version { get => TelnemexConsts.VERSION; }
    public override string AsmName { get => TelnemexConsts.ASM_NAME; }
    public override string ServiceOwner { get => TelnemexConsts.SERVER; }

    public TelnemexDriver(
        ILogger<TelnemexDriver> logger,
        MediatR.IMediator mediator,
        IStringLocalizer<TelnemexDriver> stringLocalizer,
        IServiceProvider serviceProvider) : base(logger, mediator, stringLocalizer)
    {
        _provider = serviceProvider;
        _dataTitrators = new Dictionary<string, dralaria.lib.data_titrator.service.IDataTitrator>();
    }

    /// <summary>
    /// Yields (parent uid, unit) pairs: the root first with an empty parent uid, then one device
    /// unit per item from GetConfiguration, with the root's uid as parent. The connection check
    /// runs before anything is yielded, so a disconnected device produces a localized network error
    /// and no units.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<ITelnemexApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(TelnemexConsts.LogId, "{0} {1} Download configuration", Brand, Model);
        var services = root.DeviceLogic ?? throw new dralaria.primitives.server.exceptions.CoreException(message: "Services aren't initialized", exceptionName: dralaria.primitives.CoreError.OperationError);
        if (!await services.CheckConnection(token))
        {
            throw new dralaria.primitives.server.exceptions.CoreException(message: (string)Localizer[TelnemexConsts.DISCONNECTED.ToLower()], exceptionName: dralaria.primitives.CoreError.NetworkError);
        }

        yield return (string.Empty, (IUnit)root);

        await foreach (var device in services.GetConfiguration(token))
        {
            // Each device unit carries its id and type from the API plus default titrator endpoint
            // settings, which UpdateSettings watches for changes.
            yield return (
                root.Uid,
                await ConstructUnit(
                    parentUid: root.Uid, 
                    internalType: TelnemexConsts.DEVICE, 
                    name: device.Name, 
                    settings: new Dictionary<string, object> 
                    {
                        { TelnemexConsts.DEVICE_ID, device.Id },
                        { TelnemexConsts.DEVICE_TYPE, device.Type },

                        { TelnemexConsts.DATA_TITRATOR_IP_ADDRESS, "127.0.0.1" },
                        { TelnemexConsts.DATA_TITRATOR_PORT, 9000 },
                    }, 
                    rootNode: root));
        }
    }

    /// <summary>
    /// Dispatches on action id and, on success, returns a system info event carrying the localized
    /// action id. Any exception is logged and returned as an error event rather than rethrown,
    /// including an unknown action or a unit whose device id has no titrator.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<ITelnemexApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        Logger.LogDebug(TelnemexConsts.LogId, "PerformAction \"{0}\" on \"{1}\"", action.Id, unit.Uid);
        try
        {
            var services = root.DeviceLogic ?? throw new dralaria.primitives.server.exceptions.CoreException(message: "Services aren't initialized", exceptionName: dralaria.primitives.CoreError.OperationError);
            switch (action.Id)
            {
                case TelnemexConsts.HANDLE_ALARM:
                    await root.HandleAlarm(Localizer, unit, token);
                    break;

                case TelnemexConsts.GET_ALARM_INFO:
                    await root.GetAlarmInfo(Localizer, _dataTitrators[unit.GetDeviceId()], unit, token);
                    break;

                case TelnemexConsts.CHECK_ALARM:
                    await root.CheckAlarm(Localizer, _dataTitrators[unit.GetDeviceId()], unit, action, token);
                    break;

                default:
                    throw new dralaria.primitives.server.exceptions.CoreException(message: "Command is not implemented", exceptionName: dralaria.primitives.CoreError.NotImplemented);
            }

            return unit.CreateSysInfoEvent(Localizer, (string)Localizer[action.Id.ToLower()]);
        }
        catch (Exception ex)
        {
            Logger.LogError(TelnemexConsts.LogId, "Perform action error: {0}", ex);
            return unit.CreateErrorEvent(Localizer, ex.GetExceptionLocalization(Localizer));
        }
    }

    /// <summary>
    /// Runs for the life of the root: it sets initial states, builds titrators and binds the API,
    /// then polls repeatedly until the token is cancelled.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<ITelnemexApi> root, CancellationToken token)
    {
        await root.SetInitialStates(Localizer, root.DataBus, token);
        var telnemex = _provider.GetService(typeof(ITelnemexApi)) as ITelnemexApi;
        // Titrators are built for the children present at this point; ChildIsAdded adds one for a
        // device added later.
        initializeDataTitrators(root.GetChildren());

        if (telnemex == null)
        {
            throw new dralaria.primitives.server.exceptions.CoreException(message: "Services aren't initialized", exceptionName: dralaria.primitives.CoreError.OperationError);
        }

        await root.SetupApi(telnemex);

        while (!token.IsCancellationRequested)
        {
            try
            {
                // Settings are read again on every pass, so a pass after a failure uses the root's
                // current connection settings.
                var settings = root.GetConnectionSettings();

                await foreach (var model in telnemex.Poll(settings, token))
                {
                    // HandleConnect is called for every model received, not only the first.
                    await root.HandleConnect(Logger, Localizer, settings, token);
                    var (states, events) = root.GetStatesAndEvents(Localizer, model);

                    // A model that maps to no states or no events is skipped; events reach the bus
                    // before titrator processing runs on them.
                    if (states != null && events != null)
                    {
                        await root.DataBus.Write(states, token);
                        await root.DataBus.Write(events, token);

                        await root.ProcessEvents(Localizer, _dataTitrators, events, token);
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is only traced, not reported as a disconnect. The delay below then
                // throws on the cancelled token and ends the method.
                Logger.LogTrace(TelnemexConsts.LogId, "Operation cancelled exception: {0}", ex);
            }
            catch (Exception ex)
            {
                // Any other failure, from settings, polling or bus writes, is reported as a
                // disconnect; the loop then waits two seconds and starts a new poll.
                await root.HandleDisconnect(Logger, Localizer, ex, token);
            }

            await Task.Delay(2000, token);
        }
    }

    /// <summary>
    /// Resolves a titrator from the service provider for each unit and stores it under the unit's
    /// device id, replacing any earlier entry for the same id. A missing registration throws at the
    /// first unit.
    /// </summary>
    private void initializeDataTitrators(IEnumerable<IUnit> units)
    {
        foreach (var unit in units)
        {
            var dataTitrator = _provider.GetService(typeof(dralaria.lib.data_titrator.service.IDataTitrator)) as dralaria.lib.data_titrator.service.IDataTitrator ?? throw new dralaria.primitives.server.exceptions.CoreException(message: "DataTitrator service isn't initialized", exceptionName: dralaria.primitives.CoreError.OperationError);
            _dataTitrators[unit.GetDeviceId()] = dataTitrator;
        }
    }

    protected override async Task ChildIsAdded(RootNode<ITelnemexApi> root, IUnit parent, IUnit u, CancellationToken token)
    {
        // A newly added device gets its titrator and is marked UNKNOWN until polling reports its
        // real state.
        initializeDataTitrators([u]);
        u.SetState(Localizer, TelnemexConsts.UNKNOWN);
        await root.DataBus.Write(u.ListCurrentStates, token);
    }

    protected override Task UpdateSettings(RootNode<ITelnemexApi> root, IUnit node, dralaria.primitives.poco.interfaces.ISettings settings, IDictionary<string, (object, object)> changes, CancellationToken token)
    {
        // Because && binds tighter than ||, connection keys trigger a restart only when the
        // changed node is the root, while titrator keys trigger one for a change on any node.
        if (root.Uid == node.Uid
            && changes.Keys.Any(x => x == TelnemexConsts.ADDRESS || x == TelnemexConsts.PORT || x == TelnemexConsts.POLL_INTERVAL)
            || changes.Keys.Any(x => x == TelnemexConsts.DATA_TITRATOR_IP_ADDRESS || x == TelnemexConsts.DATA_TITRATOR_PORT))
        {
            // The running poll loop is cancelled before initialization starts again with the
            // root's token.
            root.CancelTask();
            base.PostInitialize(root.Uid, root.Token);
        }

        return Task.CompletedTask;
    }
}
