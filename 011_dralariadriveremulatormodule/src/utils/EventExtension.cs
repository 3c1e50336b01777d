/*
 * Turns emulator API events into unit state changes and event records, and writes both to the root
 * node's data bus. ProcessEvent handles custom events on their own; for every other event it looks
 * up the target unit by internal type and address, then hands off to a handler chosen by the event
 * code. Handlers often carry a state between a unit and its containing group or its children. An
 * active DISARM state blocks alarm propagation, and many writes happen only when
 * ListCurrentStates.Update returns true. Pad units can also push ARM or DISARM onto the armable
 * units they link to.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.emulator.module.api;
using dralaria.driver.emulator.module.consts;
using dralaria.driver.emulator.module.units;
using dralaria.lib.driver.@abstraction;
using dralaria.lib.driver.@extension;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.emulator.module.utils;

internal static class EventExtension
{
    /// <summary>
    /// Entry point for each API event. It always finishes by writing to root.DataBus or by
    /// returning early, and callers only see completion or an exception.
    /// </summary>
    internal static async Task ProcessEvent(this RootNode<EmulatorApi> root, IStringLocalizer localizer,
        IFactory factory, ApiEvent apiEv, CancellationToken token)
    {
        // Custom events describe a host that is built from their settings, so they skip the tree
        // lookup below.
        if (apiEv.Ev == "GENERATE_CUSTOM_EVENT")
        {
            await processCustomEvent(root, apiEv, token);
            return;
        }

        // A unit without an "address" setting falls back to -1, so it matches only an event whose
        // Address is also -1.
        var unit =
            root.GetNode(
                x => x.InternalType == apiEv.InternalType && x.Settings.Get("address", -1) == apiEv.Address);

        // Events aimed at a unit that is not in the tree are dropped without any write.
        if (unit == null) return;
        switch (apiEv.Ev)
        {
            case "SYS_INFO":
                await processSysInfoEvent(unit, root.DataBus, localizer, apiEv, token);
                break;
            case "ALARM":
                await processAlarmEvent(unit, root, localizer, factory, apiEv, token);
                break;
            case "ACCESS_IN":
                await processAccessInEvent(unit, root, localizer, apiEv, token);
                break;
            case "OPENED":
                await processOpenedEvent(unit, root, localizer, apiEv, token);
                break;
            case "CLOSED":
                await processClosedEvent(unit, root, localizer, apiEv, token);
                break;
            case "ALARM_ENDED":
                await processAlarmEndedEvent(unit, root, localizer, apiEv, token);
                break;
            // Both verdicts share one handler; the event code itself picks the localized title.
            case "ACCESS_GRANTED":
            case "ACCESS_DENIED":
                await processVerifyEvent(unit, root.DataBus, localizer, apiEv, token);
                break;
            // Every code not listed above, ARM, DISARM, ACTIVE and NORMAL among them, goes to the
            // generic handler.
            default:
                await processOtherEvent(unit, root, localizer, factory, apiEv, token);
                break;
        }
    }

    /// <summary>
    /// Writes a single access verdict event. When UserId is set, the description reads
    /// "&lt;localized person_uid&gt;: &lt;id&gt;" and the person uid is attached; otherwise the
    /// description is empty.
    /// </summary>
    private static async Task processVerifyEvent(IUnit unit, IDataBus<IIxrarenModel> databus,
        IStringLocalizer localizer, ApiEvent ev, CancellationToken token)
    {
        var personUidStr = string.Empty;

        if (!string.IsNullOrEmpty(ev.UserId))
        {
            personUidStr = $"{localizer["person_uid"]}: {ev.UserId}";
        }

        var eventModel = unit.CreateEvent(ev.Ev, localizer[ev.Ev.ToLower()], personUidStr);

        if (!string.IsNullOrEmpty(ev.UserId))
        {
            eventModel.SetPersonUid(ev.UserId);
        }

        await databus.Write(eventModel, token);
    }

    /// <summary>
    /// Forwards system information as an event, keeping the API's description and occurrence time,
    /// and does not touch unit states.
    /// </summary>
    private static async Task processSysInfoEvent(IUnit unit, IDataBus<IIxrarenModel> databus,
        IStringLocalizer localizer, ApiEvent ev, CancellationToken token)
    {
        var @event = unit.CreateEvent(ev.Ev, localizer[ev.Ev.ToLower()], ev.Description, ev.WasOccured);
        await databus.Write(@event, token);
    }

    /// <summary>
    /// Propagates the alarm through the tree before raising it on the unit itself, so related units
    /// may switch to ALARM even when the unit's own state does not change.
    /// </summary>
    private static async Task processAlarmEvent(IUnit unit, RootNode<EmulatorApi> root, IStringLocalizer localizer,
        IFactory factory, ApiEvent ev, CancellationToken token)
    {
        switch (unit.InternalType)
        {
            case "EMULATOR_ZONE_GROUP":
            case "EMULATOR_LOOP":
            {
                // A group or loop pushes ALARM down to its reader and video children, skipping any
                // child whose DISARM state is active.
                var children = unit.GetChildren().Where(x => x.Type is UnitType.READER or UnitType.VIDEO);
                foreach (var child in children)
                    if (!child.ListCurrentStates.StatesCollection.Any(x => x.State == "DISARM" && x.IsActive))
                        await child.SetState(root.DataBus, localizer, "ALARM", token);

                break;
            }
            case "EMULATOR_ZONE" or "EMULATOR_ZONE_DETECTOR" or "EMULATOR_INPUT":
            {
                // A zone, detector or input pushes ALARM up to the first node that contains it,
                // unless that node is disarmed.
                var groupUnit = root.GetNode(x => x.GetChildren().Contains(unit));

                if (groupUnit != null)
                    if (!groupUnit.ListCurrentStates.StatesCollection.Any(x => x.State == "DISARM" && x.IsActive))
                        await groupUnit.SetState(root.DataBus, localizer, "ALARM", token);

                break;
            }
        }

        // The alarm event carries address, internal type and priority, so consumers can rank it.
        var alarmSettings = factory.CreateSettings(new Dictionary<string, object?>
            { { "address", ev.Address }, { "internal_type", ev.InternalType }, { "priority", ev.Priority } });

        var alarmEvent = unit.CreateEvent(ev.Ev, localizer[ev.Ev.ToLower()], "", alarmSettings);
        var stateAlarm = unit.CreateState(ev.Ev, localizer[ev.Ev.ToLower()], true, AlarmLevel.Alarm);

        // The state list and the event are written only when the unit is not disarmed and Update
        // returns true; a repeated alarm that changes nothing writes nothing.
        if (!unit.ListCurrentStates.StatesCollection.Any(x => x.State == "DISARM" && x.IsActive) &&
            unit.ListCurrentStates.Update(stateAlarm))
        {
            await root.DataBus.Write(unit.ListCurrentStates, token);
            await root.DataBus.Write(alarmEvent, token);
        }
    }

    /// <summary>
    /// Builds an access event whose description names the credential. Example: SerialId 7 and
    /// UserName "x" give "&lt;localized serial_id&gt;: 7 (x)". With SerialId 0 and UserId "42" it
    /// becomes "&lt;localized user_id&gt;: 42 (x)".
    /// </summary>
    private static async Task processAccessInEvent(IUnit unit, RootNode<EmulatorApi> root,
        IStringLocalizer localizer, ApiEvent ev, CancellationToken token)
    {
        var personUidStr = string.Empty;

        // "-1" counts as no user, just like null or an empty string.
        var isUid = !string.IsNullOrEmpty(ev.UserId) && ev.UserId != "-1";

        // A positive serial id takes priority over the user id in the description.
        if (ev.SerialId > 0)
        {
            personUidStr += $"{localizer["serial_id"]}: {ev.SerialId}";
        }
        else if (isUid)
        {
            personUidStr += $"{localizer["user_id"]}: {ev.UserId}";
        }

        if (!string.IsNullOrEmpty(ev.UserName))
        {
            personUidStr += $" ({ev.UserName})";
        }

        var eventModel = unit.CreateEvent("ACCESS_IN", localizer["ACCESS_IN".ToLower()], personUidStr);
        // The name setting is stored even when UserName is null or empty.
        eventModel.Settings.Set("name", ev.UserName);
        if (isUid)
        {
            eventModel.SetPersonUid(ev.UserId);
        }

        if (!string.IsNullOrEmpty(ev.CardId))
        {
            // Only the card number comes from the event; the other SmartCard fields are zero or
            // empty, and the root's "card_format" setting, cast to CardFormat, controls how it is
            // stored.
            var card = new Identifier<SmartCard>(new SmartCard(0, ev.CardId, string.Empty, string.Empty));
            var format = (CardFormat)root.Settings.Get<int>("card_format");
            eventModel.Settings.SetIdentifier(card, format);
        }

        await root.DataBus.Write(eventModel, token);
    }

    /// <summary>
    /// Handles a door or reader opening. It raises an alarm if the unit was locked, marks the unit
    /// OPENED, then marks the node that holds it UNLOCKED.
    /// </summary>
    private static async Task processOpenedEvent(IUnit unit, RootNode<EmulatorApi> root, IStringLocalizer localizer,
        ApiEvent ev, CancellationToken token)
    {
        // Opening while LOCKED is active always writes an ALARM event, but only EMULATOR_READER
        // units also take an active ALARM state.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x.State == "LOCKED" && x.IsActive))
        {
            await root.DataBus.Write(unit.CreateEvent("ALARM", localizer["ALARM".ToLower()]), token);
            var stateAlarm = unit.CreateState("ALARM", localizer["ALARM".ToLower()], true);
            if (unit.InternalType == "EMULATOR_READER" && unit.ListCurrentStates.Update(stateAlarm))
                await root.DataBus.Write(unit.ListCurrentStates, token);
        }

        var state = unit.CreateState("OPENED", localizer["OPENED".ToLower()], true);
        // The OPENED event and state list are written only when Update returns true, so a repeated
        // OPENED is silent.
        if (unit.ListCurrentStates.Update(state))
        {
            await root.DataBus.Write(unit.CreateEvent("OPENED", localizer["OPENED".ToLower()]),
                token);
            await root.DataBus.Write(unit.ListCurrentStates, token);
        }

        // The holder is found by comparing Uid, not by reference.
        var parent = root.GetNode(x => x.GetChildren().Any(u => u.Uid == unit.Uid));
        if (parent != null)
        {
            var stateUnlocked = parent.CreateState("UNLOCKED", localizer["UNLOCKED".ToLower()], true);
            if (parent.ListCurrentStates.Update(stateUnlocked))
            {
                // The UNLOCKED event is created from the opened unit, while the state change is
                // stored on the holder's list.
                await root.DataBus.Write(unit.CreateEvent("UNLOCKED", localizer["UNLOCKED".ToLower()]),
                    token);
                await root.DataBus.Write(parent.ListCurrentStates, token);
            }
        }
    }

    /// <summary>
    /// Marks the unit CLOSED, then locks its holder once every child of that holder has an active
    /// CLOSED state.
    /// </summary>
    private static async Task processClosedEvent(IUnit unit, RootNode<EmulatorApi> root, IStringLocalizer localizer,
        ApiEvent ev, CancellationToken token)
    {
        var state = unit.CreateState("CLOSED", localizer["CLOSED".ToLower()], true);
        if (unit.ListCurrentStates.Update(state))
        {
            await root.DataBus.Write(unit.CreateEvent("CLOSED", localizer["CLOSED".ToLower()]), token);
            await root.DataBus.Write(unit.ListCurrentStates, token);
        }

        var parent = root.GetNode(x => x.GetChildren().Any(u => u.Uid == unit.Uid));
        if (parent != null)
            if (parent.GetChildren().All(x =>
                    x.ListCurrentStates.StatesCollection.Any(u => u.State == "CLOSED" && u.IsActive)))
            {
                var stateLocked = parent.CreateState("LOCKED", localizer["LOCKED".ToLower()], true);
                if (parent.ListCurrentStates.Update(stateLocked))
                {
                    await root.DataBus.Write(unit.CreateEvent("LOCKED", localizer["LOCKED".ToLower()]), token);
                    await root.DataBus.Write(parent.ListCurrentStates, token);
                }
            }
    }

    /// <summary>
    /// Ends an alarm in a way that depends on the unit's internal type. In every branch the state
    /// list is written whether or not Update returns true.
    /// </summary>
    private static async Task processAlarmEndedEvent(IUnit unit, RootNode<EmulatorApi> root, IStringLocalizer localizer,
        ApiEvent ev, CancellationToken token)
    {
        var stateAlarm = unit.CreateState("ALARM", localizer["ALARM".ToLower()], false);
        var stateDisarm = unit.CreateState("DISARM", localizer["DISARM".ToLower()], true);
        switch (unit.InternalType)
        {
            // Readers only deactivate ALARM; they are not given DISARM.
            case "EMULATOR_READER":
                unit.ListCurrentStates.Update(stateAlarm);
                await root.DataBus.Write(unit.ListCurrentStates, token);
                break;
            case "EMULATOR_TERN_READER":
                unit.ListCurrentStates.Update(stateAlarm);
                await root.DataBus.Write(unit.ListCurrentStates, token);
                break;
            // Groups and loops become DISARM and push DISARM down to every reader and video child,
            // with no condition.
            case "EMULATOR_ZONE_GROUP":
            case "EMULATOR_LOOP":
            {
                unit.ListCurrentStates.Update(stateDisarm);
                await root.DataBus.Write(unit.ListCurrentStates, token);
                var children = unit.GetChildren().Where(x => x.Type is UnitType.READER or UnitType.VIDEO);
                foreach (var child in children) await child.SetState(root.DataBus, localizer, "DISARM", token);

                break;
            }
            case "EMULATOR_ZONE" or "EMULATOR_ZONE_DETECTOR" or "EMULATOR_INPUT":
                unit.ListCurrentStates.Update(stateDisarm);
                await root.DataBus.Write(unit.ListCurrentStates, token);
                // The containing group is disarmed only when none of its children still has an
                // active ALARM state.
                var groupUnit = root.GetNode(x => x.GetChildren().Contains(unit));
                if (groupUnit != null && groupUnit.GetChildren()
                        .All(x => !x.ListCurrentStates.StatesCollection.Any(u =>
                            u.State == "ALARM" && u.IsActive)))
                    await groupUnit.SetState(root.DataBus, localizer, "DISARM", token);

                break;
            // Any other type receives an active DISARM state.
            default:
                unit.ListCurrentStates.Update(stateDisarm);
                await root.DataBus.Write(unit.ListCurrentStates, token);
                break;
        }
    }

    /// <summary>
    /// Generic handler. Groups and loops first cascade the event to their children, then the unit's
    /// own state and event are written. Zone-like units may then arm or disarm their holder, and
    /// pads fan ARM and DISARM out to their links.
    /// </summary>
    private static async Task processOtherEvent(IUnit unit, RootNode<EmulatorApi> root, IStringLocalizer localizer,
        IFactory factory, ApiEvent ev, CancellationToken token)
    {
        switch (unit.InternalType)
        {
            case "EMULATOR_ZONE_GROUP" or "EMULATOR_LOOP":
            {
                var children = unit.GetChildren();
                switch (ev.Ev)
                {
                    // ACTIVE and NORMAL go only to ZONE children, and the return means the group
                    // itself gets no state, no event and no pad processing.
                    case "ACTIVE" or "NORMAL":
                    {
                        foreach (var child in children.Where(x => x.Type == UnitType.ZONE))
                            await child.SetState(root.DataBus, localizer, ev.Ev, token);
                        return;
                    }
                    default:
                    {
                        foreach (var child in children.Where(x => x.Type is UnitType.READER or UnitType.VIDEO))
                            await child.SetState(root.DataBus, localizer, ev.Ev, token);
                        break;
                    }
                }

                break;
            }
        }

        // The state is set before the event is written, so readers of the bus see the new state
        // first.
        var settings =
            factory.CreateSettings(new Dictionary<string, object?>
                { { "address", ev.Address }, { "internal_type", ev.InternalType } });

        var @event = unit.CreateEvent(ev.Ev, localizer[ev.Ev.ToLower()], string.Empty, settings);

        await unit.SetState(root.DataBus, localizer, ev.Ev, token);

        await root.DataBus.Write(@event, token);

        // This branch tests the event's internal type, which matches the unit's internal type
        // because the lookup used it.
        switch (ev.InternalType)
        {
            case "EMULATOR_ZONE" or "EMULATOR_ZONE_DETECTOR" or "EMULATOR_INPUT":
            {
                var parent = root.GetNode(x => x.GetChildren().Contains(unit));
                // A zone with no holder stops here, so pad handling is skipped as well.
                if (parent == null)
                    return;

                var children = parent.GetChildren()
                    .Where(x => x.Type is UnitType.READER or UnitType.VIDEO);

                // DISARM reaches the holder only when all reader and video siblings are disarmed,
                // and with no such siblings All is true. Any other event arms the holder when at
                // least one of them has an active ARM.
                if (ev.Ev == "DISARM")
                {
                    if (children.All(x => x.ListCurrentStates.StatesCollection.Any(u =>
                                              u.State == "DISARM" && u.IsActive)))
                        await parent.SetState(root.DataBus, localizer, ev.Ev, token);
                }
                else if (children.Any(x => x.ListCurrentStates.StatesCollection.Any(u => u.State == "ARM" && u.IsActive)))
                {
                    await parent.SetState(root.DataBus, localizer, "ARM", token);
                }

                break;
            }
        }

        // Pad linking runs last, after the pad's own state and event have been written.
        if (unit is IPadUnit pad)
            await processEffectPadArmDisarm(pad, root, localizer, factory, ev, token);
    }


    /// <summary>
    /// Applies ARM or DISARM from a pad to its linked armable units and ignores every other event
    /// code.
    /// </summary>
    private static async Task processEffectPadArmDisarm(IPadUnit pad, RootNode<EmulatorApi> root,
        IStringLocalizer localizer, IFactory factory, ApiEvent ev, CancellationToken token)
    {
        switch (ev.Ev)
        {
            case "DISARM" or "ARM":
            {
                break;
            }
            default:
            {
                return;
            }
        }

        var selected = pad.GetLinkUnitsSelector();
        // The pad's selector decides which list of link uids to read; an unknown selector yields
        // no uids, so nothing is changed.
        var uids = selected switch
        {
            PadLinkSelector.UnitType => new[] { pad.GetLinkType() },
            PadLinkSelector.UnitTypes => pad.GetLinkTypes(),
            PadLinkSelector.UnitInternalType => new[] { pad.GetLinkInternalType() },
            PadLinkSelector.UnitInternalTypes => pad.GetLinkInternalTypes(),
            PadLinkSelector.UnitMix => new[] { pad.GetLinkMixUnit() },
            PadLinkSelector.UnitsMix => pad.GetLinkMixUnits(),
            PadLinkSelector.UnitScopedType => new[] { pad.GetLinkScopedType() },
            PadLinkSelector.UnitScopedTypes => pad.GetLinkScopedTypes(),
            PadLinkSelector.UnitScopedInternalType => new[] { pad.GetLinkScopedInternalType() },
            PadLinkSelector.UnitScopedInternalTypes => pad.GetLinkScopedInternalTypes(),
            PadLinkSelector.UnitScopeMix => new[] { pad.GetLinkScopedMixUnit() },
            PadLinkSelector.UnitsScopeMix => pad.GetLinkScopedMixUnits(),
            _ => Array.Empty<string>()
        };

        // Expands each linked node through GetNodes, keeps the armable ones, and removes
        // duplicates by Uid, so a unit reached through several links is handled once.
        var links = root.GetNodes(x => uids.Contains(x.Uid))
            .SelectMany(x => x.GetNodes())
            .OfType<IArmableUnit>()
            .DistinctBy(x => x.Uid);

        foreach (var link in links)
        {
            var armable = link.ListCurrentStates.StatesCollection.FirstOrDefault(x => x.State == ev.Ev);
            // Units that already have the requested state active are skipped, which avoids
            // duplicate events.
            if (armable is not { IsActive: true })
            {
                // The settings carry the pad event's address and internal type, not those of the
                // linked unit.
                var settings =
                    factory.CreateSettings(new Dictionary<string, object?>
                        { { "address", ev.Address }, { "internal_type", ev.InternalType } });
                var @event = link.CreateEvent(ev.Ev, localizer[ev.Ev.ToLower()], string.Empty, settings);

                await link.SetState(root.DataBus, localizer, ev.Ev, token);
                await root.DataBus.Write(@event, token);
            }
        }
    }

    /// <summary>
    /// Raises an event for an external host described entirely by the custom settings. A null
    /// dictionary becomes empty, and every "em_" key missing from it defaults to an empty string.
    /// </summary>
    private static async Task processCustomEvent(RootNode<EmulatorApi> root, ApiEvent apiEv, CancellationToken token)
    {
        var settings = apiEv.CustomSettings ?? new Dictionary<string, dynamic?>();
        var implementation = settings.CreateSettings();
        var internalTypeActionId = implementation.Get<string>("em_action_id", "");
        var externalUid = implementation.Get<string>("em_external_uid", "");
        var externalName = implementation.Get<string>("em_external_name", "");
        var internalType = implementation.Get<string>("em_internal_type", "");
        var friendlyEventName = implementation.Get<string>("em_ev_friendly_name", "");
        var eventDescription = implementation.Get<string>("em_ev_description", "");
        // A short-lived unit of type NONE, outside the tree, only serves to build the event; the
        // full settings travel along with the event.
        var hostUnit = new IxrarenUnit(externalUid, internalType, externalName, UnitType.NONE);
        var newEvent = hostUnit.CreateEvent(internalTypeActionId, friendlyEventName,
            eventDescription, implementation);
        await root.DataBus.Write(newEvent, token);
    }
}
