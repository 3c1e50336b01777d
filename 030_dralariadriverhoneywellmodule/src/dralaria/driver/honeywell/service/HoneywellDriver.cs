/*
 * Drives an alarm panel installation through a root node whose DeviceLogic holds an IHoneywellApi
 * reached over a WebSocket URL. PostInitialize runs a reconnect loop. Each pass builds and
 * installs an api, sets the device port, marks the root connected, counts zones per partition for
 * every controller, and hands each polled protocol message to ParseEvent. ParseEvent updates
 * controller connectivity, raises controller and zone events, and refreshes states.
 * DownloadConfiguration builds the unit tree in two stages: controllers and their partitions from
 * the root, then zones from a partition. PerformAction maps action ids onto api calls,
 * UpdateSettings restarts the loop when connection settings change, and ChildIsAdded gives each
 * new unit a default state.
 */
using dralaria.driver.honeywell.module.api;
using dralaria.driver.honeywell.module.consts;
using dralaria.driver.honeywell.module.converts;
using dralaria.driver.honeywell.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using IMediator = MediatR.IMediator;

namespace dralaria.driver.honeywell.service;

/// <summary>
/// Driver whose device logic type is IHoneywellApi; the five overridden strings are the identity
/// the base driver reports for it.
/// </summary>
public class HoneywellDriver : Driver<IHoneywellApi>
{
    /// <summary>
    /// Turns the ws URL into a fresh api object; PostInitialize calls it once per connection
    /// attempt.
    /// </summary>
    private readonly IHoneywellApiFactory _apiFactory;

    private readonly IUidGenerator<IUnit> _uidGenerator;

    private readonly ILogger<HoneywellDriver> _logger;
    public override string Brand => "HONEYWELL";

    public override string Model => "IPM_VISTA";

    public override string Version => "1.0.0";

    public override string ServiceOwner => "HONEYWELL_IPM_VISTA";

    public override string AsmName => "dralaria.driver.honeywell";

    public HoneywellDriver(ILogger<HoneywellDriver> logger,
    IMediator mediator,
    IStringLocalizer<HoneywellDriver> stringLocalizer,
    IHoneywellApiFactory apiFactory,
    IUidGenerator<IUnit> uidGenerator) : base(logger, mediator, stringLocalizer)
    {
        _apiFactory = apiFactory;
        _logger = logger;
        _uidGenerator = uidGenerator;
    }

    /// <summary>
    /// Yields (parent uid, unit) pairs for the base driver to attach to the tree. The unit passed
    /// in selects what is built: the root yields controllers and partitions, and a partition yields
    /// its zones.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IHoneywellApi> root,
            IUnit unit,
            [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Starting DownloadConfiguration");

        // The root goes out first, with an empty parent uid, before DeviceLogic is read.
        yield return ("", root);

        var controllerUnit = root.DeviceLogic;
        // With no DeviceLogic the enumeration ends in an exception, after the root has already
        // been yielded.
        if (controllerUnit is null)
        {
            _logger.LogError(DriverConstants.LogID, "Api is null");
            throw new Exception("Api is null");
        }
        _logger.LogInformation(DriverConstants.LogID, "Fetched internal configuration");


        // A single GetConfiguration call supplies the panels; each panel becomes a controller unit
        // whose only setting is its mac string, later used to address the api and to match
        // connectivity and events.
        if (root.Uid == unit.Uid)
        {
            var panels = (await controllerUnit.GetConfiguration(token)).Panels;
            foreach (var panel in panels)
            {
                var panelUnit = await ConstructUnit(root.Uid, "HONEYWELL_CONTROLLER", Localizer["HONEYWELL_CONTROLLER".ToLower()], new Dictionary<string, object?> { { "mac", panel.StrMac } }.CreateSettings(), root);
                yield return (root.Uid, panelUnit);

                // Partitions are numbered by position from 1, so a panel reporting three
                // partitions gets id_partition 1, 2 and 3; zone download, actions and event
                // matching all use this number.
                var idPartit = 1;
                foreach (var partition in panel.Partitions)
                {
                    yield return (panelUnit.Uid, (await ConstructUnit(panelUnit.Uid, "HONEYWELL_PARTITION", Localizer["HONEYWELL_PARTITION".ToLower()], new Dictionary<string, object?> { { "id_partition", idPartit } }.CreateSettings(), panelUnit)));

                    idPartit++;
                }
            }
        }
        else if (unit.InternalType == "HONEYWELL_PARTITION")
        {
            // The owning controller is the one holding this partition as a direct child; its mac
            // and the partition's id_partition together select which zones the api returns.
            var controller = root.GetNode(x => x.InternalType == "HONEYWELL_CONTROLLER" && x.GetChild(unit.Uid) is not null) ?? throw new Exception("Controller not found");

            var zones = await controllerUnit.GetZonesConfiguration(controller.Settings.Get<string>("mac")!, unit.Settings.Get<int>("id_partition")!, token);

            foreach (var zone in zones)
            {
                // Each zone is named by its description and keeps its panel index as id_zone,
                // which ParseEvent uses to find it, and its device type as text.
                yield return (unit.Uid, (await ConstructUnit(unit.Uid, "HONEYWELL_ZONE", zone.Description, new Dictionary<string, object?> { { "id_zone", zone.ZoneIndex }, { "type_zone", zone.ZoneDeviceType.ToString() } }.CreateSettings(), unit)));
            }
        }

        _logger.LogInformation(DriverConstants.LogID, "Finished DownloadConfiguration");
    }

    /// <summary>
    /// The unit's parent supplies the mac and pins, and the unit itself supplies id_partition;
    /// defaults stand in for missing settings. A missing parent or api yields a "fail" event
    /// instead of an exception.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IHoneywellApi> node, IUnit unit, IAction action, CancellationToken token)
    {
        var api = node.DeviceLogic;
        HoneywellArmDisarmPartitionResult? response = null;
        var parent = unit.GetParent(node);
        if (parent == null || api == null)
        {
            _logger.LogError(DriverConstants.LogID, "PerformAction failed: parent or api is null");
            return node.CreateEvent("fail", Localizer["fail"]);
        }

        // Partitions and zones are refused with a CoreException while their controller carries an
        // active DISCONNECTED state; other unit types skip this check.
        if (unit.InternalType == "HONEYWELL_PARTITION" || unit.InternalType == "HONEYWELL_ZONE")
        {
            var controller = node.GetNode(x => x.InternalType == "HONEYWELL_CONTROLLER" && x.GetNode(unit.Uid) is not null);

            if (controller is not null)
            {
                var isDisconnected = controller.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == "DISCONNECTED");
                if (isDisconnected)
                    throw new CoreException(Localizer["connect_error"], CoreError.INTERNAL_ERROR);
            }
        }
        try
        {
            // Alarm reset returns one result per partition; a single null entry or a zero result
            // makes the whole action report "vec_unknown" instead of success.
            if (action.Id == "ALARM_RESET")
            {
                var results = await api.AlarmReset(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), parent.Settings.Get<string>("disarm_pin", "41401"), token);

                foreach (var partitionResult in results)
                {
                    if (partitionResult is null || partitionResult.result == 0)
                    {
                        _logger.LogWarning(DriverConstants.LogID, "PerformAction returned null response");
                        return node.CreateEvent("ALARM", Localizer["vec_unknown"], Localizer["vec_unknown"]);
                    }
                }

                _logger.LogInformation(DriverConstants.LogID, $"PerformAction executed: {action.Id}");
                return node.CreateSysInfoEvent(Localizer, Localizer["vec_ok"] + Localizer[action.Id.ToLower()]);
            }

            // The arm variants differ only in ArmType and use arm_pin, while DISARM uses
            // disarm_pin. Both bypass actions send the grandparent of the unit along with a list
            // gathered with flag true or false. Unknown ids throw, and the catch below logs and
            // rethrows.
            response = action.Id switch
            {
                "ARM_AT_AWAY" => await api.Arm(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), ArmType.AT_AWAY, parent.Settings.Get<string>("arm_pin", "41402"), token),
                "ARM_AT_STAY" => await api.Arm(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), ArmType.AT_STAY, parent.Settings.Get<string>("arm_pin", "41402"), token),
                "ARM_AT_INSTANT" => await api.Arm(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), ArmType.AT_INSTANT, parent.Settings.Get<string>("arm_pin", "41402"), token),
                "ARM_AT_MAXIMUM" => await api.Arm(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), ArmType.AT_MAXIMUM, parent.Settings.Get<string>("arm_pin", "41402"), token),
                "DISARM" => await api.Disarm(parent.Settings.Get<string>("mac", "00-00-00-00-00-00"), unit.Settings.Get<int>("id_partition", 0), parent.Settings.Get<string>("disarm_pin", "41401"), token),
                "BYPASS" => await api.Bypass(parent.GetParent(node)!, node.CollectListByPass(unit, true, _logger), token),
                "DISABLE_BYPASS" => await api.Bypass(parent.GetParent(node)!, node.CollectListByPass(unit, false, _logger), token),
                _ => throw new Exception("Action not supported"),
            };

            // A null response becomes an ALARM event with the unknown text instead of an
            // exception.
            if (response is null)
            {
                _logger.LogWarning(DriverConstants.LogID, "PerformAction returned null response");
                return node.CreateEvent("ALARM", Localizer["vec_unknown"], Localizer["vec_unknown"]);
            }

            _logger.LogInformation(DriverConstants.LogID, $"PerformAction executed: {action.Id}");
            // A zero result gives the unknown prefix and any other value gives the ok prefix.
            // Either is joined to the localized lowercased id, so ARM_AT_AWAY looks up
            // "arm_at_away".
            return node.CreateSysInfoEvent(Localizer, (response.result == 0 ? Localizer["vec_unknown"] : Localizer["vec_ok"]) + Localizer[action.Id.ToLower()]);
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConstants.LogID, $"PerformAction error: {ex.Message}");
            // Rethrown after logging so the caller still sees the failure.
            throw;
        }
    }

    /// <summary>
    /// Loops until the token is cancelled. Each pass is one connection attempt, and any exception
    /// inside a pass is turned into a disconnect, a disposal of the api and a one second pause.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IHoneywellApi> root, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Starting PostInitialize");

        // States are reset once before the first attempt; the catch resets them again after each
        // disconnect.
        await root.SetInitialStates(Localizer, root, token);

        while (!token.IsCancellationRequested)
        {
            try
            {
                var url = $"ws://{root.Settings.Get<string>("ip", "127.0.0.1")}:{root.Settings.Get<int>("port", 8888)}";
                var api = _apiFactory.CreateApi(url) ?? throw new CoreException("Honeywell api cannot be constructed", CoreError.INTERNAL_ERROR);

                // SetupApi returns the api instance that the rest of the pass uses, which replaces
                // the one from the factory.
                api = await root.SetupApi(api);

                // When SetPort fails, the pass waits a second and starts over with a new api, and
                // no disconnect event is sent.
                if (!await api.SetPort(root.Settings.Get<int>("honeywell_device_port", 3000), token))
                {
                    await Task.Delay(TimeSpan.FromSeconds(1), token);
                    continue;
                }


                // The CONNECTED event and the root's state list are written only when SetConnected
                // returns true.
                if (root.SetConnected(Localizer))
                {
                    _logger.LogInformation(DriverConstants.LogID, "Root Connected");
                    var conectCmd = root.CreateEvent("CONNECTED", Localizer["CONNECTED".ToLower()]);
                    await root.DataBus.Write(conectCmd, token);
                    await root.DataBus.Write(root.ListCurrentStates, token);
                }

                // Mirrors the unit tree for Poll. For each controller it records its mac and one
                // zone count per partition, in child order, so a controller whose partitions hold
                // 4 and 2 zones contributes [4, 2].
                List<HoneywelControllerCount> controllers = new();

                foreach (var controller in root.GetChildren())
                {
                    List<HoneywelPartitionsCount> partitions = new();
                    foreach (var partition in controller.GetChildren())
                    {
                        var count = partition.GetChildren().Count();
                        partitions.Add(new HoneywelPartitionsCount(count));
                    }
                    controllers.Add(new HoneywelControllerCount(partitions, controller.Settings.Get<string>("mac", "00-00-00-00-00-00")));
                }
                HoneywelCount counts = new(controllers);

                // When the stream ends normally, the while loop starts a new pass. A null message,
                // or one without PanelConnect, throws and is handled by the catch as a disconnect.
                await foreach (var hp in api.Poll(token, counts))
                {
                    if (hp is null || hp.PanelConnect is null)
                        throw new NotImplementedException();

                    await ParseEvent(root, hp, token);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConstants.LogID, $"PostInitialize error: {ex.Message}");
                // The disconnect event, the state reset and the state list go out only when
                // SetDisconnected returns true; these writes are not given the token.
                if (root.SetDisconnected(Localizer))
                {
                    await root.SetInitialStates(Localizer, root, token);
                    _logger.LogInformation(DriverConstants.LogID, "Root DISCONNECTED");
                    var disconectCmd = root.CreateEvent("DISCONNECTED", Localizer["DISCONNECTED".ToLower()], Localizer["DISCONNECTED".ToLower()]);
                    await root.DataBus.Write(disconectCmd);
                    await root.DataBus.Write(root.ListCurrentStates);
                }
                // The api on the root is disposed before the pause, so the next pass always starts
                // from a newly created api.
                root.DeviceLogic?.Dispose();
                await Task.Delay(TimeSpan.FromSeconds(1), token);
            }
        }
        _logger.LogInformation(DriverConstants.LogID, "PostInitialize completed");

        await Task.Yield();
    }
    /// <summary>
    /// A message can carry any mix of PanelConnect, ControllerEvent and States, and each present
    /// part is handled in that order.
    /// </summary>
    private async Task ParseEvent(RootNode<IHoneywellApi> root, HoneywellProtocol hp, CancellationToken token)
    {
        if (hp is not null
                && hp.PanelConnect is not null)
        {
            // Controllers whose mac is in the incoming list count as connected, and every other
            // controller under the root counts as disconnected, including those with no mac
            // setting.
            var incomingMacs = new HashSet<string>(hp.PanelConnect.Mac);
            foreach (var cnt in root.GetChildren())
            {
                if (incomingMacs.Contains(cnt.Settings.Get<string>("mac", "")))
                {
                    if (cnt.SetConnected(Localizer))
                    {
                        // When a controller becomes connected, every state except CONNECTED is
                        // rewritten as inactive, then DEFAULT_STATE is set inactive, and only
                        // after that are the event and the state list published.
                        cnt.ListCurrentStates.StatesCollection
                            .Where(state => state.State != "CONNECTED")
                            .ToList()
                            .ForEach(state => cnt.ListCurrentStates.Update(cnt.CreateState(state.State, Localizer[$"{state.State}".ToLower()], false)));

                        cnt.ListCurrentStates.Update(cnt.CreateState("DEFAULT_STATE", Localizer["DEFAULT_STATE".ToLower()], false));

                        var conectCmd = cnt.CreateEvent("CONNECTED", Localizer["CONNECTED".ToLower()]);
                        await root.DataBus.Write(conectCmd);
                        await root.DataBus.Write(cnt.ListCurrentStates, token);
                    }
                }
                else
                {
                    if (cnt.SetDisconnected(Localizer))
                    {
                        // Mirrors the connected branch: every state except DISCONNECTED is cleared
                        // before the event and the state list are written.
                        cnt.ListCurrentStates.StatesCollection
                            .Where(state => state.State != "DISCONNECTED")
                            .ToList()
                            .ForEach(state => cnt.ListCurrentStates.Update(cnt.CreateState(state.State, Localizer[$"{state.State}".ToLower()], false)));

                        cnt.ListCurrentStates.Update(cnt.CreateState("DEFAULT_STATE", Localizer["DEFAULT_STATE".ToLower()], false));
                        var disconectCmd = cnt.CreateEvent("DISCONNECTED", Localizer["DISCONNECTED".ToLower()]);
                        await root.DataBus.Write(disconectCmd);
                        await root.DataBus.Write(cnt.ListCurrentStates, token);
                    }
                }
            }
        }

        if (hp is not null && hp.ControllerEvent is not null)
        {
            _logger.LogInformation(DriverConstants.LogID, $"EVENT ControllerEvent: Mac {hp.ControllerEvent.Mac}, Playback {hp.ControllerEvent.Playback}, Account {hp.ControllerEvent.Account}, IsNewEvent {hp.ControllerEvent.IsNewEvent}, CID {hp.ControllerEvent.CID}, SubSystemID {hp.ControllerEvent.SubSystemID}, IsZone {hp.ControllerEvent.IsZone}, Code {hp.ControllerEvent.Code}");

            // The controller is found by matching the event mac against the mac setting of any
            // node under the root.
            var controller = root.GetNode(x => x.Settings.Get<string>("mac", "") == hp.ControllerEvent.Mac);

            // Only events with IsNewEvent equal to -1 are turned into messages; all others are
            // just logged above.
            if (controller is not null && hp.ControllerEvent.IsNewEvent == -1)
            {
                // Code "001" is raised on the controller itself. Any other code is read as a zone
                // number within the partition given by SubSystemID. For example, SubSystemID "2"
                // and Code "015" target id_partition 2, id_zone 15, with event id "EV" plus the
                // CID. Values that fail to parse as integers are dropped.
                if (hp.ControllerEvent.Code != "001")
                {
                    if (int.TryParse(hp.ControllerEvent.SubSystemID, out int idPart)
                        && int.TryParse(hp.ControllerEvent.Code, out int idZone))
                    {
                        var partition = controller.GetNode(x => x.Settings.Get<int>("id_partition", 0) == idPart);

                        // A missing partition or zone throws. The exception travels out through
                        // the Poll loop, so PostInitialize treats it as a disconnect and
                        // reconnects.
                        var zone = partition?.GetNode(x => x.Settings.Get<int>("id_zone", 0) == idZone) ?? throw new NotImplementedException("Zone is not implemented");
                        var cmd = zone.CreateEvent($"EV{hp.ControllerEvent.CID}", Localizer[$"ev{hp.ControllerEvent.CID}"], Localizer[$"ev{hp.ControllerEvent.CID}"]);
                        await root.DataBus.Write(cmd);
                    }
                }
                else
                {
                    var cmd = controller.CreateEvent($"EV{hp.ControllerEvent.CID}", Localizer[$"ev{hp.ControllerEvent.CID}"], Localizer[$"ev{hp.ControllerEvent.CID}"]);
                    await root.DataBus.Write(cmd);
                }
            }
        }


        if (hp is not null && hp.States is not null)
        {
            _logger.LogInformation(DriverConstants.LogID, "GetStates");

            // For each panel, panel, partition and zone states are parsed in that order.
            foreach (var panel in hp.States.Panels)
            {
                await root.parseStatePanel(panel, Localizer, token);
                await root.parseStatePartitions(panel, Localizer, token);
                await root.parseStateZone(panel, Localizer, token);
            }
        }
    }


    /// <summary>
    /// A change to ip, port or honeywell_device_port cancels the root task, disposes the api and
    /// starts a new PostInitialize on this call's token without awaiting it. Other changes are only
    /// logged.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IHoneywellApi> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Updating settings");
        if (changes.Any(x => x.Key == "ip") || changes.Any(x => x.Key == "port") || changes.Any(x => x.Key == "honeywell_device_port"))
        {
            root.CancelTask();
            root.DeviceLogic?.Dispose();
            _ = PostInitialize(root, token);
        }
        return Task.CompletedTask;
    }
    /// <summary>
    /// New units start with DEFAULT_STATE active, unlike the inactive DEFAULT_STATE written by
    /// ParseEvent on connectivity changes, and their state list is published at once.
    /// </summary>
    protected override async Task ChildIsAdded(RootNode<IHoneywellApi> root, IUnit parent, IUnit unit, CancellationToken token)
    {
        unit.ListCurrentStates.Update(unit.CreateState("DEFAULT_STATE", Localizer["DEFAULT_STATE".ToLower()], true));
        await root.DataBus.Write(unit.ListCurrentStates, token);
    }
}
