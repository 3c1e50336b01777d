/*
 * Runs a driver for a VORON device inside the host's node tree. After initialization it reads a
 * stream of models from the device API, turns events and states into messages on the root's data
 * bus, and reconnects after failures. Configuration download walks the device's unit list and
 * builds a rubezh or sensor unit under the matching parent. Actions map command ids to arm, disarm
 * and confirm calls, then record handled alarms. Changing the root's settings calls CancelTask on
 * the root and starts PostInitialize again, so a new address or port takes effect.
 */
using dralaria.driver.voron.module.api;
using dralaria.driver.voron.module.api.models;
using dralaria.driver.voron.module.consts;
using dralaria.driver.voron.module.extensions;
using dralaria.driver.voron.module.repository;
using dralaria.driver.voron.module.requests;
using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using ApiConnectionState = dralaria.driver.voron.module.api.models.ApiConnectionState;

namespace dralaria.driver.voron.module.services;

internal class VoronDriver : Driver<IVoronApi>
{
    /// <summary>
    /// Supplies the API and repository services that PostInitialize and PerformAction look up on
    /// each call.
    /// </summary>
    private readonly IDriverContext _context;
    public override string Brand => "Prikladnaya radiofizika";
    public override string Model => "VORON";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AX_VORON_ROOT";

    public override string AsmName => "dralaria.driver.voron";

    public VoronDriver(ILogger<VoronDriver> logger, IStringLocalizer<VoronDriver> stringLocalizer,
        IMediator mediator, IDriverContext context) : base(logger, mediator, stringLocalizer) => _context = context;

    protected override async ValueTask PostInitialize(RootNode<IVoronApi> root, CancellationToken token)
    {
        var api = _context.GetService<IVoronApi>();
        var repository = _context.GetService<IVoronRepository>();

        // Both services must be registered before any connection attempt is made.
        if (api is null || repository is null) throw new CoreException("Services are not initialized", CoreError.Internal);

        // The instance returned by SetupApi replaces the looked-up one, and the connection loop
        // below uses that returned instance.
        api = await root.SetupApi(api);
        await root.SetInitialStates(Localizer, root, token);

        // These defaults apply only when the root's settings lack an address or port.
        string host = root.Settings.Get<string>(SettingsMap.Address, "192.168.100.35");
        int port = root.Settings.Get<int>(SettingsMap.Port, 3023);

        // The loop leaves only by exception. The cancellation check at its top throws outside the
        // try, so a cancelled token ends the method instead of being logged and retried.
        while (true)
        {
            token.ThrowIfCancellationRequested();
            try
            {
                await foreach (object model in api.Connect(host, port, token))
                {
                    // Only VoronEvent and VoronState items become bus models. ApiConnectionState
                    // and any other item give null here.
                    IIxrarenModel? unitModel = model switch
                    {
                        VoronEvent unitEvent => await root.CreateModel(unitEvent, repository, Localizer, token),
                        VoronState unitState => await root.CreateModel(unitState, repository, Localizer, token),
                        _ => null
                    };

                    // The connected event, rubezh state and full state list are written only when
                    // SetConnected returns true. They are written before the current item's own
                    // model.
                    if (model is ApiConnectionState && root.SetConnected(Localizer))
                    {
                        await root.DataBus.Write(root.CreateEvent("CONNECTED", Localizer["CONNECTED".ToLower()]), token);
                        await root.SetRubezhState(Localizer);
                        await root.DataBus.Write(root.ListCurrentStates, token);
                    }

                    if (unitModel is not null) await root.DataBus.Write(unitModel, token);
                }
            }
            catch (OperationCanceledException ex)
            {
                // A cancellation raised inside the stream is only logged. If the token caused it,
                // the check at the top of the next pass rethrows it.
                Logger.LogTrace(Constants.LogID, "Operation canceled exception: {0}", ex);
            }
            catch (Exception e)
            {
                Logger.LogError(Constants.LogID, "Voron error: {0}", e);

                // The disconnected event and state list are written only when SetDisconnected
                // returns true. These writes take no cancellation token.
                if (root.SetDisconnected(Localizer))
                {
                    IEvent disconnected = root.CreateEvent("DISCONNECTED", Localizer["DISCONNECTED".ToLower()]);

                    await root.DataBus.Write(disconnected);
                    await root.DataBus.Write(root.ListCurrentStates);
                }

                // Waits five seconds before reconnecting. Cancelling during this wait throws out
                // of the catch block and ends the method.
                await Task.Delay(TimeSpan.FromSeconds(5), token);
            }
        }
    }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IVoronApi> root, IUnit unit,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of DownloadConfiguration");

        // DeviceLogic is set by PostInitialize. The configuration is read from it.
        if (root.DeviceLogic is null) throw new CoreException("Exception", CoreError.Internal);

        // The root itself is yielded first, with an empty parent uid.
        yield return ("", root);

        await foreach (InternalUnit configUnit in root.DeviceLogic.GetConfiguration(token))
        {
            Dictionary<string, object> config = new()
            {
                { SettingsMap.Address, configUnit.Address.ToString() },
                { SettingsMap.RubezhId, configUnit.ParentAddress.ToString() },
            };

            // A parent address of 0 places the unit under the root. Otherwise, for example,
            // ParentAddress 3 attaches it to the root child whose Address setting is 3. A child
            // with no Address reads as -1 and never matches, and First throws when no child
            // matches.
            IUnit parent = configUnit.ParentAddress != 0
                ? root.GetChildren().First(x => x.Settings.Get<int>(SettingsMap.Address, -1) == configUnit.ParentAddress)
                : root;

            // Branch entries become rubezh units, and all other entries become sensors.
            string unitType = configUnit.IsBranch
                ? "AX_VORON_RUBEZH"
                : "AX_VORON_SENSOR";

            IUnit newUnit = await ConstructUnit(parent.Uid, unitType, configUnit.Name, config, root);

            yield return (parent.Uid, newUnit);
        }
    }

    /// <inheritdoc />
    protected override async Task<IMessage> PerformAction(RootNode<IVoronApi> root, IUnit unit,
        IAction action, CancellationToken token)
    {
        try
        {
            IVoronApi? api = root.DeviceLogic;
            IVoronRepository? repository = _context.GetService<IVoronRepository>();

            if (api is null || repository is null) throw new CoreException("Service cannot be initialized", CoreError.Internal);
            // A unit that lacks these settings sends 0 for rubezh and address.
            int rubezhId = unit.Settings.Get<int>(SettingsMap.RubezhId, 0);
            int address = unit.Settings.Get<int>(SettingsMap.Address, 0);
            // Stays 0 for arm, disarm, confirm-all and unknown actions, and that 0 is what
            // HandleAlarm and the repository receive for them.
            int alarmId = 0;

            switch (action.Id)
            {
                case CommandType.ARM:
                    await api.Arm(rubezhId, address, token);
                    break;
                case CommandType.DISARM:
                    await api.Disarm(rubezhId, address, token);
                    break;
                case CommandType.CONFIRM_ALARM_1:
                    alarmId = 1;
                    await api.Confirm(rubezhId, address, alarmId, token);
                    break;
                case CommandType.CONFIRM_ALARM_2:
                    alarmId = 2;
                    await api.Confirm(rubezhId, address, alarmId, token);
                    break;
                case CommandType.CONFIRM_ALARM_3:
                    alarmId = 3;
                    await api.Confirm(rubezhId, address, alarmId, token);
                    break;
                case CommandType.CONFIRM_ALARM_4:
                    alarmId = 4;
                    await api.Confirm(rubezhId, address, alarmId, token);
                    break;
                case CommandType.CONFIRM_ALARM_5:
                    alarmId = 5;
                    await api.Confirm(rubezhId, address, alarmId, token);
                    break;
                case CommandType.CONFIRM_ALL:
                    await api.ConfirmAll(rubezhId, address, token);
                    break;
                // Unknown action ids send nothing to the device but still return the action_done
                // event below.
                default:
                    break;
            }

            if (action.IsConfirmAlarmAction())
            {
                bool updated = unit.HandleAlarm(Localizer, alarmId);

                // The state list is written only when HandleAlarm reports a change. The repository
                // is updated either way.
                if (updated) await root.DataBus.Write(unit.ListCurrentStates, token);
                await repository.UpdateHandledZoneAlarms(unit.Uid, alarmId, token);
            }

            return await Task.FromResult(root.CreateSysInfoEvent(Localizer, Localizer["action_done"]));
        }
        catch (Exception e)
        {
            Logger.LogError(Constants.LogID, "Perform {0} failed. Error: {1}", action.Id, e);
            // Any failure, including the missing-service exception above, is logged and returned
            // as an error event instead of being thrown.
            return await Task.FromResult(root.CreateErrorEvent(Localizer, Localizer["action_not_done"]));
        }
    }

    /// <inheritdoc />
    protected override Task UpdateSettings(RootNode<IVoronApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object, object?)> changes, CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of UpdateSettings");

        // Only settings changes on the root with at least one change restart the connection.
        // Changes to child units are only logged.
        if (node == root && changes.Any())
        {
            root.CancelTask();
            // The restarted loop is not awaited. It runs in the background with the root's token,
            // and its exceptions are discarded.
            _ = PostInitialize(root, root.Token);
        }

        return Task.FromResult(0);
    }
}
