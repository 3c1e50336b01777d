/*
 * Connects a root node to its controller through ITrezor2Api and mirrors the controller's circle,
 * device and port scheme into the unit tree. It also turns polled controller events into unit
 * states and bus events. PostInitialize runs a reconnect loop that logs in, syncs states from the
 * scheme and then hands control to pollEventsLoop until cancellation or an error. Polled events
 * and scheme snapshots both feed the same per-unit state helpers, with arm and disarm choices from
 * the repository reapplied on top. Alarms stay latched until a disarm or handle-alarm action.
 * DownloadConfiguration builds the tree from one scheme snapshot, and PerformAction runs arm,
 * disarm and handle-alarm locally, while enable and disable go to the controller.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using dralaria.driver.trezor2.module.extensions;
using dralaria.driver.trezor2.module.services.api;
using dralaria.driver.trezor2.module.services.api.models;
using dralaria.driver.trezor2.module.services.repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor2.module.services;

/// <summary>
/// The instance holds only injected services; per-session values live in method locals, the
/// RootNode and the repository.
/// </summary>
internal class Trezor2Driver : Driver<ITrezor2Api>
{
    /// <summary>
    /// Timings: a scheme re-sync every 30 s inside the poll loop, a 5 s pause between event polls,
    /// and a 5 s wait before another connection attempt after any failure.
    /// </summary>
    private const int DEFAULT_STATE_REFRESH_INTERVAL_MS = 30000;
    private const int DEFAULT_POLL_INTERVAL_MS = 5000;
    private const int DEFAULT_RECONNECT_DELAY_MS = 5000;
    /// <summary>
    /// Queried for an ITrezor2Api on every connection attempt rather than once, so each attempt
    /// gets whatever instance the container's registration yields.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Persists the last handled event id per root and the arm/disarm states per unit, so both
    /// outlast reconnects and scheme refreshes.
    /// </summary>
    private readonly ITrezor2Repository _repository;
    /// <summary>
    /// Supplies the culture that resolveApiLang turns into the language sent with event polls.
    /// </summary>
    private readonly IDriverContext _context;

    public override string Brand => Consts.BRAND;
    public override string Model => Consts.MODEL;
    public override string Version => Consts.VERSION;
    public override string AsmName => Consts.ASM;
    public override string ServiceOwner => Consts.Types.ROOT;

    public Trezor2Driver(ILogger<Trezor2Driver> logger,
                         IMediator mediator,
                         IStringLocalizer<Trezor2Driver> localizer,
                         IServiceProvider serviceProvider,
                         ITrezor2Repository repository,
                         IDriverContext context)
        : base(logger, mediator, localizer)
    {
        _serviceProvider = serviceProvider;
        _repository = repository;
        _context = context;
    }

    // ── Device lifecycle ──────────────────────────────────────────────

    protected override async ValueTask PostInitialize(RootNode<ITrezor2Api> root, CancellationToken token)
    {
        // Missing settings read as empty strings; only a blank address stops startup, while empty
        // credentials are passed to LoginAsync unchanged.
        var address = root.Settings.Get<string>(Consts.Properties.ADDRESS, "");
        var username = root.Settings.Get<string>(Consts.Properties.USERNAME, "");
        var password = root.Settings.Get<string>(Consts.Properties.PASSWORD, "");

        // Without an address the method returns without connecting, and only a settings change on
        // the root (see UpdateSettings) starts it again.
        if (string.IsNullOrWhiteSpace(address))
        {
            Logger.LogWarning(Consts.LOG_ID, "Address not configured for {Uid}", root.Uid);
            return;
        }

        // Each pass is one session: connect, sync, poll. pollEventsLoop returns normally only once
        // the token is cancelled, so a pass otherwise ends with an exception, which marks the root
        // disconnected and retries after DEFAULT_RECONNECT_DELAY_MS.
        while (!token.IsCancellationRequested)
        {
            try
            {
                Logger.LogDebug(Consts.LOG_ID, "Connecting to {Address} for {Uid}", address, root.Uid);
                var api = _serviceProvider.GetRequiredService<ITrezor2Api>();
                await root.SetupApi(api);
                await api.LoginAsync(address, username, password, token);
                Logger.LogInformation(Consts.LOG_ID, "Connected to {Address} for {Uid}", address, root.Uid);

                // States and the CONNECTED event are published only when SetConnected returns
                // true, and DISCONNECTED below likewise only when SetDisconnected returns true.
                if (root.SetConnected(Localizer))
                {
                    await root.DataBus.Write(root.ListCurrentStates, token);
                    await root.DataBus.Write(root.CreateEvent(Consts.Events.CONNECTED, Localizer["connected"]), token);
                }

                // Sync UI states from current scheme — pollEventsLoop skips
                // events that are already "applied" (id <= lastEventId) and
                // would otherwise never refresh state caches on startup or
                // reconnect.
                await refreshStatesFromScheme(root, api, token);

                await pollEventsLoop(root, api, token);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.LogError(Consts.LOG_ID, e, "Connection error for {Uid}", root.Uid);
                if (root.SetDisconnected(Localizer))
                {
                    await root.DataBus.Write(root.ListCurrentStates, token);
                    await root.DataBus.Write(root.CreateEvent(Consts.Events.DISCONNECTED, Localizer["disconnected"]), token);
                }
                // Cancellation during this wait throws out of the catch block and ends the loop.
                await Task.Delay(DEFAULT_RECONNECT_DELAY_MS, token);
            }
        }
    }

    private async Task pollEventsLoop(RootNode<ITrezor2Api> root, ITrezor2Api api, CancellationToken token)
    {
        // The first request reaches one minute back, so events raised shortly before connecting
        // are fetched; each later window starts where the previous one ended.
        var pollStart = DateTimeOffset.UtcNow.AddMinutes(-1);
        var lastSchemeRefresh = DateTimeOffset.UtcNow;
        var refreshInterval = TimeSpan.FromMilliseconds(DEFAULT_STATE_REFRESH_INTERVAL_MS);
        var consecutiveHealthFailures = 0;

        // Read from the repository, so the one-minute overlap and restarts never reprocess handled
        // events; e.g. a stored id of 40 and a response holding ids 38 to 42 processes only 41 and
        // 42.
        var lastEventId = await _repository.GetLastEventId(root.Uid, token);
        var apiLang = resolveApiLang();

        while (!token.IsCancellationRequested)
        {
            var now = DateTimeOffset.UtcNow;
            var response = await api.GetEventsAsync(pollStart, now, apiLang, token);

            var maxProcessedId = lastEventId;
            // Sorted by id so state changes apply in the controller's order even if the response
            // is not.
            foreach (var evt in response.Events.OrderBy(e => e.Id))
            {
                if (evt.Id <= lastEventId)
                    continue;

                // A failure in one event is logged and skipped; any OperationCanceledException is
                // rethrown whichever token caused it.
                try
                {
                    await processEvent(root, evt, token);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.LogWarning(Consts.LOG_ID, ex, "Failed to process event {EventId} type={EventType}", evt.Id, evt.Type);
                }

                // The id advances even when processing threw, so a failing event is not retried on
                // the next poll.
                if (evt.Id > maxProcessedId)
                    maxProcessedId = evt.Id;
            }

            // Persisted once per batch and only when a newer id was seen.
            if (maxProcessedId > lastEventId)
            {
                lastEventId = maxProcessedId;
                await _repository.UpdateLastEventId(root.Uid, lastEventId, token);
            }

            pollStart = now;

            // The periodic scheme re-sync picks up state the event stream does not report; its
            // fetch errors are logged inside and never end the session.
            if (now - lastSchemeRefresh >= refreshInterval)
            {
                await refreshStatesFromScheme(root, api, token);
                lastSchemeRefresh = now;
            }

            // Failures are counted across polls and reset by any success; reaching
            // MAX_CONSECUTIVE_HEALTH_FAILURES throws, which PostInitialize handles like any
            // connection error. An exception thrown by GetEventsAsync or HealthCheckAsync ends the
            // session at once.
            var healthy = await api.HealthCheckAsync(token);
            if (!healthy)
            {
                consecutiveHealthFailures++;
                Logger.LogWarning(Consts.LOG_ID, "Health check failed ({Failures}/{Max})",
                    consecutiveHealthFailures, Consts.MAX_CONSECUTIVE_HEALTH_FAILURES);

                if (consecutiveHealthFailures >= Consts.MAX_CONSECUTIVE_HEALTH_FAILURES)
                    throw new CoreException("Health check failed repeatedly", CoreError.INTERNAL_SERVER_ERROR);
            }
            else
            {
                consecutiveHealthFailures = 0;
            }

            await Task.Delay(DEFAULT_POLL_INTERVAL_MS, token);
        }
    }

    /// <summary>
    /// Steps run in a fixed order: map the type, locate the unit, drop alarms on disarmed units,
    /// update the unit's own state unless an alarm is latched, cascade device presence to ports,
    /// recompute ancestor aggregates, and finally publish the event itself.
    /// </summary>
    private async Task processEvent(RootNode<ITrezor2Api> root, ApiEvent evt, CancellationToken token)
    {
        var eventType = Trezor2EventMapping.MapEventType(evt.Type, evt.Message);
        var targetUnit = FindTargetUnit(root, evt);

        // An event with no circle id or an unknown circle is logged and dropped with no state
        // change and no bus event.
        if (targetUnit is null)
        {
            Logger.LogDebug(Consts.LOG_ID, "No unit for event circle={Circle} device={Device} port={Port}",
                evt.CircleId, evt.DeviceId, evt.PortId);
            return;
        }

        // Skip alarm events on disarmed units
        if (eventType == Consts.Events.ALARM && isUnitDisarmed(targetUnit))
        {
            Logger.LogDebug(Consts.LOG_ID, "Suppressed alarm on disarmed unit {Uid}", targetUnit.Uid);
            return;
        }

        // Alarm is sticky until DISARM or explicit clear: incoming non-alarm
        // events (NORMAL/FAULT/CABLE_*) do not replace the latched state.
        if (IsAlarmStickySuppressed(targetUnit, eventType))
        {
            Logger.LogDebug(Consts.LOG_ID, "Suppressed {EventType} on {Uid}: alarm is sticky until DISARM/HANDLE_ALARM",
                eventType, targetUnit.Uid);
        }
        else if (targetUnit.ApplyEventToState(eventType, Localizer))
            await root.DataBus.Write(targetUnit.ListCurrentStates, token);

        // Cascade missing/connected to ports
        if (targetUnit.InternalType == Consts.Types.DEVICE)
        {
            // DEVICE_MISSING marks each child port disconnected and DEVICE_FOUND marks each
            // connected; other device events leave ports alone.
            if (eventType == Consts.Events.DEVICE_MISSING || eventType == Consts.Events.DEVICE_FOUND)
                await cascadeDeviceStateToChildPorts(root, targetUnit, eventType == Consts.Events.DEVICE_MISSING, token);
        }

        // Propagate alarm/fault state upward through ancestors so the tree
        // shows the whole hierarchy lit up (circle → device → port).
        await propagateAlarmToAncestors(root, targetUnit, token);

        // The localization key is the lower-cased event type; the controller's message, when
        // present, is attached to the event.
        var locState = Localizer[eventType.ToLower()];
        var eventData = evt.Message != null
            ? targetUnit.CreateEvent(eventType, locState, evt.Message)
            : targetUnit.CreateEvent(eventType, locState);
        await root.DataBus.Write(eventData, token);
    }

    /// <summary>
    /// True only while the unit's alarm is latched and the incoming type is one of the four status
    /// types that would overwrite it; ALARM itself and all other types pass.
    /// </summary>
    private static bool IsAlarmStickySuppressed(IUnit targetUnit, string eventType)
    {
        if (!targetUnit.IsAlarmSticky())
            return false;

        return eventType is Consts.Events.NORMAL or Consts.Events.FAULT or Consts.Events.CABLE_BREAK or Consts.Events.CABLE_SHORT_CIRCUIT;
    }

    /// <summary>
    /// Walks up one parent at a time, stopping before the root; each ancestor recomputes its
    /// aggregate from its children and publishes states only if that returns true. Going
    /// child-first lets each level read the already updated level beneath it.
    /// </summary>
    private async Task propagateAlarmToAncestors(RootNode<ITrezor2Api> root, IUnit child, CancellationToken token)
    {
        IUnit? parent = findParent(root, child);
        while (parent is not null && parent != root)
        {
            if (parent.RecalcParentAlarmAggregate(Localizer))
                await root.DataBus.Write(parent.ListCurrentStates, token);
            parent = findParent(root, parent);
        }
    }

    /// <summary>
    /// Searches the whole tree for the node listing the child among its children, matched by Uid,
    /// so each step upward costs a full tree search.
    /// </summary>
    private static IUnit? findParent(RootNode<ITrezor2Api> root, IUnit child)
    {
        return root.GetNode(n => n.GetChildren().Any(c => c.Uid == child.Uid));
    }

    /// <summary>
    /// Only an active DISARM state counts; an inactive DISARM entry leaves the unit treated as
    /// armed.
    /// </summary>
    private static bool isUnitDisarmed(IUnit unit)
    {
        return unit.ListCurrentStates.StatesCollection.Any(x => x.State == Consts.States.DISARM && x.IsActive);
    }

    /// <summary>
    /// Only direct children of PORT type change, and each port publishes states only when its Set
    /// call returns true.
    /// </summary>
    private async Task cascadeDeviceStateToChildPorts(RootNode<ITrezor2Api> root, IUnit deviceUnit, bool disconnected, CancellationToken token)
    {
        var ports = deviceUnit.GetChildren().Where(u => u.InternalType == Consts.Types.PORT);
        foreach (var port in ports)
        {
            if (disconnected ? port.SetDisconnected(Localizer) : port.SetConnected(Localizer))
                await root.DataBus.Write(port.ListCurrentStates, token);
        }
    }

    // ── State refresh from scheme ─────────────────────────────────────

    private async Task refreshStatesFromScheme(RootNode<ITrezor2Api> root, ITrezor2Api api, CancellationToken token)
    {
        SchemeResponse scheme;
        try
        {
            scheme = await api.GetSchemeAsync(token);
        }
        catch (Exception ex)
        {
            Logger.LogWarning(Consts.LOG_ID, ex, "Failed to refresh scheme for state sync");
            return;
        }

        await applySchemeStatesToTree(root, api, scheme, token);
    }

    private async Task applySchemeStatesToTree(RootNode<ITrezor2Api> root, ITrezor2Api api, SchemeResponse scheme, CancellationToken token)
    {
        // Units match scheme entries by their ADDRESS setting for circles and devices and by
        // PORT_ID for ports; units without an entry are skipped and entries without a unit are
        // ignored.
        foreach (var circleUnit in root.GetChildren().Where(u => u.InternalType == Consts.Types.CIRCLE))
        {
            var circleId = circleUnit.Settings.Get<string>(Consts.Properties.ADDRESS, "");
            if (!scheme.Circles.TryGetValue(circleId, out var circle))
                continue;

            // A circle entry without status is completed with a per-circle request; if that fails,
            // the status update is skipped but the summary entry's devices are still processed.
            if (circle.Status is null)
            {
                try
                {
                    circle = await api.GetCircleAsync(circleId, token);
                }
                catch (Exception ex)
                {
                    Logger.LogDebug(Consts.LOG_ID, ex, "Failed to fetch detailed circle {CircleId}", circleId);
                }
            }

            if (circle.Status is not null && circleUnit.SetCircleStatus(circle.Status, Localizer))
                await root.DataBus.Write(circleUnit.ListCurrentStates, token);

            if (circle.Devices is null)
                continue;

            foreach (var deviceUnit in circleUnit.GetChildren().Where(u => u.InternalType == Consts.Types.DEVICE))
            {
                var deviceId = deviceUnit.Settings.Get<string>(Consts.Properties.ADDRESS, "");
                if (!circle.Devices.TryGetValue(deviceId, out var device))
                    continue;

                // Scheme data never overwrites a latched device alarm; ports below are also left
                // alone while disarmed or latched.
                if (!deviceUnit.IsAlarmSticky() && deviceUnit.ApplyDeviceStates(device, Localizer))
                    await root.DataBus.Write(deviceUnit.ListCurrentStates, token);

                if (device.Ports is null)
                    continue;

                // The device's missing flag is passed to every port update, with null treated as
                // present.
                var isMissing = device.Missing ?? false;
                foreach (var portUnit in deviceUnit.GetChildren().Where(u => u.InternalType == Consts.Types.PORT))
                {
                    var portId = portUnit.Settings.Get<string>(Consts.Properties.PORT_ID, "");
                    if (!device.Ports.TryGetValue(portId, out var port))
                        continue;

                    if (!isUnitDisarmed(portUnit) && !portUnit.IsAlarmSticky() && portUnit.ApplyPortStates(port, isMissing, Localizer))
                        await root.DataBus.Write(portUnit.ListCurrentStates, token);

                    // Persisted arm/disarm is reapplied after the scheme values so a controller
                    // snapshot cannot undo a user's choice.
                    await restoreVirtualState(root, portUnit, token);
                }

                // Aggregates are recomputed bottom-up, ports before device before circle, so each
                // level sees its children's fresh states.
                if (deviceUnit.RecalcParentAlarmAggregate(Localizer))
                    await root.DataBus.Write(deviceUnit.ListCurrentStates, token);

                await restoreVirtualState(root, deviceUnit, token);
            }

            if (circleUnit.RecalcParentAlarmAggregate(Localizer))
                await root.DataBus.Write(circleUnit.ListCurrentStates, token);

            await restoreVirtualState(root, circleUnit, token);
        }
    }

    private async Task restoreVirtualState(RootNode<ITrezor2Api> root, IUnit unit, CancellationToken token)
    {
        // With nothing stored the scheme result stands; when both are stored, DISARM takes
        // precedence over ARM.
        var states = await _repository.GetStates(unit.Uid, token);
        if (states.Length == 0)
            return;

        var changed = false;
        if (states.Contains(Consts.States.DISARM))
            changed = unit.SetDisarm(Localizer);
        else if (states.Contains(Consts.States.ARM))
            changed = unit.SetArm(Localizer);

        if (changed)
            await root.DataBus.Write(unit.ListCurrentStates, token);
    }

    /// <summary>
    /// Returns the deepest matching unit: e.g. circle "1", device 3, port 2 gives the port if that
    /// device has a port with PORT_ID "2", otherwise the device; an unmatched device id gives the
    /// circle. Numeric ids are compared as their ToString text, and only the first circle with a
    /// matching address is searched.
    /// </summary>
    internal static IUnit? FindTargetUnit(RootNode<ITrezor2Api> root, ApiEvent evt)
    {
        if (evt.CircleId is null)
            return null;

        foreach (var circle in root.GetChildren().Where(u => u.InternalType == Consts.Types.CIRCLE))
        {
            if (circle.Settings.Get<string>(Consts.Properties.ADDRESS, "") != evt.CircleId)
                continue;

            if (!evt.DeviceId.HasValue)
                return circle;

            var deviceId = evt.DeviceId.Value.ToString();
            foreach (var device in circle.GetChildren().Where(u => u.InternalType == Consts.Types.DEVICE))
            {
                if (device.Settings.Get<string>(Consts.Properties.ADDRESS, "") != deviceId)
                    continue;

                if (!evt.PortId.HasValue)
                    return device;

                var portId = evt.PortId.Value.ToString();
                foreach (var port in device.GetChildren().Where(u => u.InternalType == Consts.Types.PORT))
                {
                    if (port.Settings.Get<string>(Consts.Properties.PORT_ID, "") == portId)
                        return port;
                }

                return device;
            }

            return circle;
        }

        return null;
    }

    // ── Configuration download ────────────────────────────────────────

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<ITrezor2Api> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // Needs an api attached by a successful connection; otherwise the download fails before
        // any unit is yielded.
        var api = root.DeviceLogic ?? throw new CoreException("API not initialized", CoreError.INTERNAL_SERVER_ERROR);
        await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, Localizer[Consts.Messages.CONF_BEGIN]), token);

        SchemeResponse scheme;
        try
        {
            scheme = await api.GetSchemeAsync(token);
        }
        catch (Exception e)
        {
            // A CONF_FAIL system event is published before rethrowing, and the consumer receives
            // no units at all.
            Logger.LogError(Consts.LOG_ID, e, "Failed to download scheme for {Uid}", root.Uid);
            await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, Localizer[Consts.Messages.CONF_FAIL]), token);
            throw new CoreException("Failed to get scheme", CoreError.INTERNAL_SERVER_ERROR, e);
        }

        // Units come out parent before child (root, then each circle followed by its devices and
        // their ports), each paired with its parent's Uid; the root's parent is empty.
        yield return ("", unit); // root node

        foreach (var (circleId, circle) in scheme.Circles)
        {
            // The circle's ADDRESS setting stores the scheme key that FindTargetUnit and the
            // scheme sync later match against.
            var circleUnit = await ConstructUnit(root.Uid, Consts.Types.CIRCLE,
                $"{Localizer["ax_trezor2_circle"]} {circleId}",
                new Dictionary<string, object> { [Consts.Properties.ADDRESS] = circleId, [Consts.Properties.CIRCLE_TYPE] = circle.Type }, root);

            if (circle.Status is not null)
                circleUnit.SetCircleStatus(circle.Status, Localizer);

            yield return (root.Uid, circleUnit);

            if (circle.Devices is null)
                continue;

            foreach (var (deviceId, device) in circle.Devices)
            {
                // Devices are named by their reported type when non-empty, else by the localized
                // device label; e.g. type "MX" with id "4" gives "MX 4". A null type is stored as
                // empty text.
                var deviceUnit = await ConstructUnit(circleUnit.Uid, Consts.Types.DEVICE,
                    $"{(string.IsNullOrEmpty(device.Type) ? Localizer["ax_trezor2_device"] : device.Type)} {deviceId}",
                    new Dictionary<string, object> { [Consts.Properties.ADDRESS] = deviceId, [Consts.Properties.DEVICE_TYPE] = (device.Type ?? "") }, root);

                deviceUnit.ApplyDeviceStates(device, Localizer);
                yield return (circleUnit.Uid, deviceUnit);

                if (device.Ports is null)
                    continue;

                var isMissing = device.Missing ?? false;
                foreach (var (portId, port) in device.Ports)
                {
                    var portUnit = await ConstructUnit(deviceUnit.Uid, Consts.Types.PORT,
                        $"{Localizer["ax_trezor2_port"]} {portId}",
                        new Dictionary<string, object> { [Consts.Properties.PORT_ID] = portId }, root);

                    portUnit.ApplyPortStates(port, isMissing, Localizer);
                    yield return (deviceUnit.Uid, portUnit);
                }
            }
        }

        // The downloaded scheme is reused for the sync pass, including the persisted arm/disarm
        // restore, so no second scheme request is made. This step and CONF_END run only if the
        // consumer enumerates to the end.
        await applySchemeStatesToTree(root, api, scheme, token);

        Logger.LogInformation(Consts.LOG_ID, "Configuration downloaded for {Uid}", root.Uid);
        await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, Localizer[Consts.Messages.CONF_END]), token);
    }

    // ── Action execution ──────────────────────────────────────────────

    protected override async Task<IMessage> PerformAction(RootNode<ITrezor2Api> root, IUnit unit, IAction action, CancellationToken token)
    {
        // A missing api does not throw; every outcome of this method, errors included, is returned
        // as an event message.
        var api = root.DeviceLogic;
        if (api is null)
        {
            Logger.LogError(Consts.LOG_ID, "API not initialized for action {Action} on {Uid}", action.Id, unit.Uid);
            return unit.CreateEvent(Consts.Events.ACTION_FAILED, Localizer["event_action_failed"]);
        }

        try
        {
            switch (action.Id)
            {
                // HANDLE_ALARM, ARM and DISARM change only local and persisted state; no
                // controller command is sent for them.
                case Consts.Actions.HANDLE_ALARM:
                    if (!await virtualHandleAlarm(root, unit, token))
                        return unit.CreateEvent(Consts.Events.ACTION_FAILED, Localizer["event_action_failed"], Localizer[Consts.Messages.CANNOT_HANDLE_ALARM_DISARMED]);
                    break;

                case Consts.Actions.ARM:
                    await virtualArm(root, unit, token);
                    break;

                case Consts.Actions.DISARM:
                    await virtualDisarm(root, unit, token);
                    break;

                case Consts.Actions.ENABLE:
                    await ExecuteEnableDisable(api, root, unit, Consts.ApiCommands.ENABLE, token);
                    // OFF changes only after the controller request returned without error; ENABLE
                    // clears it and DISABLE sets it.
                    if (unit.ListCurrentStates.Update(unit.CreateState(Consts.States.OFF, Localizer[Consts.States.OFF.ToLower()], false)))
                        await root.DataBus.Write(unit.ListCurrentStates, token);
                    break;

                case Consts.Actions.DISABLE:
                    await ExecuteEnableDisable(api, root, unit, Consts.ApiCommands.DISABLE, token);
                    if (unit.ListCurrentStates.Update(unit.CreateState(Consts.States.OFF, Localizer[Consts.States.OFF.ToLower()], true)))
                        await root.DataBus.Write(unit.ListCurrentStates, token);
                    break;

                default:
                    Logger.LogWarning(Consts.LOG_ID, "Unknown action {Action} on {Uid}", action.Id, unit.Uid);
                    return unit.CreateEvent(Consts.Events.ACTION_FAILED, Localizer["event_action_failed"], string.Format(Localizer[Consts.Messages.COMMAND_NOT_IMPLEMENTED], action.Id));
            }

            var actionLabel = Localizer[action.Id.ToLower()];
            Logger.LogInformation(Consts.LOG_ID, "Action {Action} completed on {Uid}", action.Id, unit.Uid);
            return unit.CreateEvent(Consts.Events.ACTION_COMPLETED, string.Format(Localizer["event_action_completed"], actionLabel));
        }
        catch (Exception ex)
        {
            Logger.LogError(Consts.LOG_ID, ex, "Action {Action} failed on {Uid}", action.Id, unit.Uid);
            return unit.CreateEvent(Consts.Events.ACTION_FAILED, Localizer["event_action_failed"], ex.Message);
        }
    }

    /// <summary>
    /// Arm the whole subtree from the requested node down. Writes apply ARM
    /// to every descendant (port, device, circle) and persists the state so
    /// it survives refresh/recalc.
    /// </summary>
    private async Task virtualArm(RootNode<ITrezor2Api> root, IUnit unit, CancellationToken token)
    {
        // Ancestors are recalculated only after the whole subtree changed, so their aggregates see
        // the final child states.
        await applyArmRecursive(root, unit, isTopLevel: true, token);
        await propagateAlarmToAncestors(root, unit, token);
    }

    private async Task applyArmRecursive(RootNode<ITrezor2Api> root, IUnit unit, bool isTopLevel, CancellationToken token)
    {
        // Stored before the in-memory change, so restoreVirtualState reapplies ARM after later
        // scheme syncs.
        await _repository.UpdateStates(unit.Uid, new[] { Consts.States.ARM }, token);
        if (unit.SetArm(Localizer))
            await root.DataBus.Write(unit.ListCurrentStates, token);
        // Only the node the user acted on emits an ARM event; descendants publish just their state
        // updates.
        if (isTopLevel)
            await root.DataBus.Write(unit.CreateEvent(Consts.Events.ARM, Localizer["arm"]), token);

        foreach (var child in unit.GetChildren())
            await applyArmRecursive(root, child, isTopLevel: false, token);
    }

    private async Task virtualDisarm(RootNode<ITrezor2Api> root, IUnit unit, CancellationToken token)
    {
        await applyDisarmRecursive(root, unit, isTopLevel: true, token);
        await propagateAlarmToAncestors(root, unit, token);
    }

    private async Task applyDisarmRecursive(RootNode<ITrezor2Api> root, IUnit unit, bool isTopLevel, CancellationToken token)
    {
        await _repository.UpdateStates(unit.Uid, new[] { Consts.States.DISARM }, token);
        // Disarming also clears anomaly states through SetDisarmClearAnomalies, which arming does
        // not do.
        if (unit.SetDisarmClearAnomalies(Localizer))
            await root.DataBus.Write(unit.ListCurrentStates, token);
        if (isTopLevel)
            await root.DataBus.Write(unit.CreateEvent(Consts.Events.DISARM, Localizer["disarm"]), token);

        foreach (var child in unit.GetChildren())
            await applyDisarmRecursive(root, child, isTopLevel: false, token);
    }

    /// <summary>
    /// Clear sticky alarm across the subtree. A disarmed unit cannot be
    /// handled.
    /// </summary>
    private async Task<bool> virtualHandleAlarm(RootNode<ITrezor2Api> root, IUnit unit, CancellationToken token)
    {
        // Only this unit's own active DISARM blocks handling; disarmed descendants still go
        // through ClearAlarm below.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x.State == Consts.States.DISARM && x.IsActive))
            return false;

        // ARM is stored for this unit only, not for its descendants, before alarms are cleared
        // through the subtree.
        await _repository.UpdateStates(unit.Uid, new[] { Consts.States.ARM }, token);
        await applyClearAlarmRecursive(root, unit, token);
        await propagateAlarmToAncestors(root, unit, token);
        return true;
    }

    private async Task applyClearAlarmRecursive(RootNode<ITrezor2Api> root, IUnit unit, CancellationToken token)
    {
        if (unit.ClearAlarm(Localizer))
            await root.DataBus.Write(unit.ListCurrentStates, token);

        foreach (var child in unit.GetChildren())
            await applyClearAlarmRecursive(root, child, token);
    }

    /// <summary>
    /// Only circles and devices produce a controller request; for any other type, ports included,
    /// nothing is sent. Circles are addressed by their ADDRESS, devices as "circle.device", e.g.
    /// "2.5".
    /// </summary>
    internal static async Task ExecuteEnableDisable(ITrezor2Api api, RootNode<ITrezor2Api> root, IUnit unit, string action, CancellationToken token)
    {
        if (unit.InternalType == Consts.Types.CIRCLE)
        {
            var circleId = unit.Settings.Get<string>(Consts.Properties.ADDRESS, "");
            await api.ChangeModeAsync(action, Consts.ApiTargetTypes.CIRCLE, circleId, token);
            return;
        }

        if (unit.InternalType == Consts.Types.DEVICE)
        {
            var (circleId, deviceId) = ResolveDeviceAddress(root, unit);
            await api.ChangeModeAsync(action, Consts.ApiTargetTypes.DEVICE, $"{circleId}.{deviceId}", token);
        }
    }

    /// <summary>
    /// Searches only circles directly under the root; for a port it returns the address of the
    /// port's device. A unit not found there, or of another type, raises CoreException.
    /// </summary>
    internal static (string circleId, int deviceId) ResolveDeviceAddress(RootNode<ITrezor2Api> root, IUnit unit)
    {
        if (unit.InternalType == Consts.Types.DEVICE)
        {
            foreach (var child in root.GetChildren().Where(c => c.InternalType == Consts.Types.CIRCLE))
            {
                if (child.GetChildren().Any(d => d.Uid == unit.Uid))
                    return extractAddress(child, unit);
            }
        }
        else if (unit.InternalType == Consts.Types.PORT)
        {
            foreach (var circle in root.GetChildren().Where(c => c.InternalType == Consts.Types.CIRCLE))
            {
                foreach (var device in circle.GetChildren().Where(d => d.InternalType == Consts.Types.DEVICE))
                {
                    if (device.GetChildren().Any(p => p.Uid == unit.Uid))
                        return extractAddress(circle, device);
                }
            }
        }

        throw new CoreException("Cannot resolve device address for unit", CoreError.INTERNAL_SERVER_ERROR);
    }

    private static (string circleId, int deviceId) extractAddress(IUnit circle, IUnit device)
    {
        var circleId = circle.Settings.Get<string>(Consts.Properties.ADDRESS, "");
        var deviceIdStr = device.Settings.Get<string>(Consts.Properties.ADDRESS, "");
        // A device address that is not an integer resolves to device id 0.
        return (circleId, int.TryParse(deviceIdStr, out var deviceId) ? deviceId : 0);
    }

    // ── Settings ──────────────────────────────────────────────────────

    protected override Task UpdateSettings(RootNode<ITrezor2Api> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // Only a change on the root node restarts the connection: the running task is cancelled
        // and initialization starts again without being awaited, so this method completes at once.
        // Changes on child units do nothing here.
        if (root.Uid == node.Uid)
        {
            root.CancelTask();
            PostInitialize(root.Uid, root.Token);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// Uses the context culture's two-letter code if SUPPORTED lists it, compared ignoring case,
    /// else DEFAULT; e.g. de-DE yields "de". With no culture set, the invariant culture's code is
    /// tried.
    /// </summary>
    private string resolveApiLang()
    {
        var culture = _context.Culture ?? CultureInfo.InvariantCulture;
        var twoLetter = culture.TwoLetterISOLanguageName;
        return Consts.ApiLanguages.SUPPORTED.FirstOrDefault(lang =>
            string.Equals(lang, twoLetter, StringComparison.OrdinalIgnoreCase)) ?? Consts.ApiLanguages.DEFAULT;
    }
}
