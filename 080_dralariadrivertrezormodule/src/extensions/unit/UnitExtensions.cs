/*
 * Extension methods on IUnit that carry out arm, disarm and alarm-acknowledge commands over a tree
 * of units and keep each unit's current-state list in step with them. Commands walk down through
 * GetChildren, store the resulting state code through the repository, and publish
 * ListCurrentStates and events on the data bus. A second group turns a device poll response into
 * per-channel states: it finds each channel by its "address" setting and expands a State flag
 * value into named on/off pairs. Display names come from the localizer, keyed by the lower-cased
 * state code.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.driver.trezor.module.models;
using dralaria.driver.trezor.module.services;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.trezor.module.extensions.unit;

internal static class UnitExtensions
{
    #region SendEvent

    /// <summary>
    /// Uses the localized friendly name as the description too. It hands the raw id to the next
    /// overload, which localizes that id again for the friendly name, so both fields end up with
    /// the same text.
    /// </summary>
    public static async Task SendEvent(this IUnit unit,
                                      IDataBus<IIxrarenModel> bus,
                                      IStringLocalizer localizer,
                                      string @event, string friendlyNameId,
                                      CancellationToken token)
    {
        await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], token);
    }

    public static async Task SendEvent(this IUnit unit,
                                        IDataBus<IIxrarenModel> bus,
                                        IStringLocalizer localizer,
                                        string @event, string friendlyNameId, string description,
                                        CancellationToken token)
    {
        // Only the friendly name is localized here; the description is written exactly as given.
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description), token);
    }

    /// <summary>
    /// Same pattern as the first overload, but the event also carries the unit settings passed in.
    /// </summary>
    public static async Task SendEvent(this IUnit unit,
                                        IDataBus<IIxrarenModel> bus,
                                        IStringLocalizer localizer,
                                        string @event, string friendlyNameId,
                                        ISettings settings,
                                        CancellationToken token)
    {
        await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);
    }

    public static async Task SendEvent(this IUnit unit,
                                        IDataBus<IIxrarenModel> bus,
                                        IStringLocalizer localizer,
                                        string @event, string friendlyNameId, string description,
                                        ISettings settings,
                                        CancellationToken token)
    {
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);
    }

    /// <summary>
    /// Bypasses the localizer entirely, so the caller must supply already-translated friendly name
    /// and description.
    /// </summary>
    public static async Task SendCustomEvent(this IUnit unit,
                                            IDataBus<IIxrarenModel> bus,
                                            string @event, string friendlyName, string description,
                                            ISettings settings,
                                            CancellationToken token)
    {
        await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
    }
    #endregion


    /// <summary>
    /// Acknowledges an alarm on this unit and then on every descendant, returning a system-info
    /// message for this unit only. Because `is` binds tighter than `&amp;&amp;`, the refusal test
    /// below reads as "state is UNKNOWN, DISCONNECTED or DISARM, and that state is active".
    /// </summary>
    internal static async ValueTask<IMessage> HandleAlarm(this IUnit unit,
                                                    IDataBus<IIxrarenModel> bus,
                                                    IStringLocalizer localizer,
                                                    ITrezorRepository repository,
                                                    CancellationToken token)
    {
        if (unit.ListCurrentStates.StatesCollection.Any(x => x.State is "UNKNOWN" or "DISCONNECTED" or "DISARM" && x.IsActive))
        {
            return unit.CreateSysInfoEvent(localizer, localizer["event_action_failed"]);
        }

        // Reports "not handled" when this unit holds an inactive ALARM entry and every child does
        // too. All() on an empty child list is true, so a leaf whose ALARM is already inactive
        // returns here and the repository is not touched.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x is { State: "ALARM", IsActive: false }) 
            && unit.GetChildren().All(u => u.ListCurrentStates.StatesCollection.Any(x => x is { State: "ALARM", IsActive: false })))
        {
            return unit.CreateSysInfoEvent(localizer, localizer["event_alarm_not_handled"]);
        }

        // Every unit that gets this far is stored as ARM, the device root included, before its
        // children are visited.
        await repository.UpdateStates(unit.Uid, new[] { "ARM" }, token);

        // The device-level unit keeps its ALARM entry; only non-device units have it marked
        // inactive locally.
        if (unit.InternalType != "AX_TREZOR_DEVICE")
        {
            var state = unit.CreateState("ALARM", localizer["ALARM".ToLower()], false);
            unit.ListCurrentStates.Update(state);
        }

        foreach (var u in unit.GetChildren())
        {
            // Child results are discarded, so a refusal or "not handled" further down the tree
            // never reaches the caller.
            await u.HandleAlarm(bus, localizer, repository, token);
        }

        // Written unconditionally, unlike the arm and disarm paths, which only write when Update
        // reports a change.
        await bus.Write(unit.ListCurrentStates, token);

        return unit.CreateSysInfoEvent(localizer, localizer["event_alarm_handled"]);
    }

    /// <summary>
    /// Only channel units change state; any other unit type simply forwards the command to its
    /// children. Unlike HandleAlarm, an active DISARM does not block arming.
    /// </summary>
    internal static async ValueTask<IMessage> Arm(this IUnit unit,
                                                   IDataBus<IIxrarenModel> bus,
                                                   IStringLocalizer localizer,
                                                   ITrezorRepository repository,
                                                   CancellationToken token)
    {
        if (unit.InternalType == "AX_TREZOR_DEVICE_CHANNEL")
        {
            if (unit.ListCurrentStates.StatesCollection.Any(x => x.State is "UNKNOWN" or "DISCONNECTED" && x.IsActive))
            {
                return unit.CreateSysInfoEvent(localizer, localizer["event_action_failed"]);
            }

            await repository.UpdateStates(unit.Uid, new[] { "ARM" }, token);

            var state = unit.CreateState("ARM", localizer["ARM".ToLower()], true, AlarmLevel.NONE);
            // The repository has already been updated even if Update reports no change, in which
            // case nothing is written to the bus and no ARM event is sent.
            if(unit.ListCurrentStates.Update(state))
            {
                await bus.Write(unit.ListCurrentStates, token);
                await bus.Write(unit.CreateEvent("ARM", localizer["ARM".ToLower()]), token);
            }
        }

        foreach (var u in unit.GetChildren())
        {
            await u.Arm(bus, localizer, repository, token);
        }
        // Returns the completion message even if some child refused, because the children's return
        // values are ignored.
        return unit.CreateSysInfoEvent(localizer, localizer["event_action_completed", localizer["ARM".ToLower()]]);
    }

    /// <summary>
    /// Reads the stored codes rather than the in-memory list. A unit that has stored neither code
    /// makes both this and IsDBDisarmState return false.
    /// </summary>
    internal static async ValueTask<bool> IsDBArmState(this IUnit unit,
                                                      ITrezorRepository repository,
                                                      CancellationToken token)
    {
        var states = await repository.GetStates(unit.Uid, token);
        return states.Contains("ARM");
    }

    internal static async ValueTask<bool> IsDBDisarmState(this IUnit unit,
                                                        ITrezorRepository repository,
                                                        CancellationToken token)
    {
        var states = await repository.GetStates(unit.Uid, token);
        return states.Contains("DISARM");
    }

    /// <summary>
    /// Mirrors Arm for channels. Every currently active state is first switched off, then DISARM is
    /// switched on. For example, active ARM and ALARM become inactive ARM, inactive ALARM and
    /// active DISARM.
    /// </summary>
    internal static async ValueTask<IMessage> Disarm(this IUnit unit,
                                                     IDataBus<IIxrarenModel> bus,
                                                     IStringLocalizer localizer,
                                                     ITrezorRepository repository,
                                                     CancellationToken token)
    {
        if (unit.InternalType == "AX_TREZOR_DEVICE_CHANNEL")
        {
            if (unit.ListCurrentStates.StatesCollection.Any(x => x.State is "UNKNOWN" or "DISCONNECTED" && x.IsActive))
            {
                return unit.CreateSysInfoEvent(localizer, localizer["event_action_failed"]);
            }

            await repository.UpdateStates(unit.Uid, new[] { "DISARM" }, token);

            foreach (var item in unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive))
            {
                // No alarm level is passed, so whatever default CreateState uses applies to these
                // deactivated entries.
                var state = unit.CreateState(item.State, localizer[item.State.ToLower()], false);
                unit.ListCurrentStates.Update(state);
            }
            var activeState = unit.CreateState("DISARM", localizer["DISARM".ToLower()], true);
            if (unit.ListCurrentStates.Update(activeState))
            {
                await bus.Write(unit.ListCurrentStates, token);
                await bus.Write(unit.CreateEvent("DISARM", localizer["DISARM".ToLower()]), token);
            }
        }

        foreach (var u in unit.GetChildren())
        {
            await u.Disarm(bus, localizer, repository, token);
        }

        return unit.CreateSysInfoEvent(localizer, localizer["event_action_completed", localizer["DISARM".ToLower()]]);
    }

    /// <summary>
    /// Falls back to an empty address and 9600 when the root settings lack these keys.
    /// </summary>
    internal static (string address, int speed) GetInitParams(this IUnit root)
    {
        return (root.Settings.Get("address", ""), root.Settings.Get("speed", 9600));
    }

    /// <summary>
    /// Always starts with an inactive UNKNOWN entry, then adds one active entry per cached code.
    /// For example, ["ARM"] yields UNKNOWN(false), ARM(true); an empty array yields only
    /// UNKNOWN(false).
    /// </summary>
    internal static IEnumerable<IState> GetCachedState(this IUnit unit, string[] cachedStates, IStringLocalizer localizer)
    {
        IEnumerable<IState> states = new IState[]
        {
            unit.CreateState("UNKNOWN", localizer["UNKNOWN".ToLower()], false)
        };

        foreach (var state in cachedStates)
        {
            states = states.Append(unit.CreateState(state, localizer[state.ToLower()], true));
        }

        return states;
    }

    /// <summary>
    /// Sets the unit and all of its descendants to UNKNOWN, depth-first, each parent before its
    /// children.
    /// </summary>
    internal static async Task SetInitialStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await unit.SetUnknown(bus, localizer, token, false);

        foreach (var child in unit.GetChildren())
        {
            await child.SetInitialStates(bus, localizer, token);
        }
    }

    internal static async ValueTask SetTamper(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, bool active, CancellationToken token)
    {
        // An active tamper carries AlarmLevel.Normal. A cleared tamper carries AlarmLevel.NONE.
        var state = !active
        ? unit.CreateState("TAMPER", localizer["TAMPER".ToLower()], active, AlarmLevel.NONE)
        : unit.CreateState("TAMPER", localizer["TAMPER".ToLower()], active, AlarmLevel.Normal);

        // The bus is written only when the list reports an actual change, so repeating the same
        // tamper value is silent.
        if (unit.ListCurrentStates.Update(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Activates ARM with no alarm level. It does not touch the repository or DISARM, unlike the
    /// Arm command.
    /// </summary>
    internal static async ValueTask SetArmState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var state = unit.CreateState("ARM", localizer["ARM".ToLower()], true, AlarmLevel.NONE);

        if (unit.ListCurrentStates.Update(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Counterpart of SetArmState. Other active states are not switched off here, whereas the
    /// Disarm command does that.
    /// </summary>
    internal static async ValueTask SetDisArmState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var state = unit.CreateState("DISARM", localizer["DISARM".ToLower()], true, AlarmLevel.NONE);

        if (unit.ListCurrentStates.Update(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// An active alarm carries AlarmLevel.Normal, the same level as an active tamper.
    /// </summary>
    internal static async ValueTask SetAlarmState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var state = unit.CreateState("ALARM", localizer["ALARM".ToLower()], true, AlarmLevel.Normal);

        if (unit.ListCurrentStates.Update(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// "Normal" is expressed by making ALARM inactive with AlarmLevel.NONE; no separate state code
    /// is created.
    /// </summary>
    internal static async ValueTask SetNormalState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var state = unit.CreateState("ALARM", localizer["ALARM".ToLower()], false, AlarmLevel.NONE);

        if (unit.ListCurrentStates.Update(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Builds a state snapshot from a poll response: an active CONNECTED entry for this unit,
    /// followed by the entries for every channel found in the response. Response entries with no
    /// matching channel node are skipped without any message.
    /// </summary>
    internal static IEnumerable<IState> GetStates(this IUnit unit, ResponseState response, IStringLocalizer localizer)
    {
        IEnumerable<IState> states = Array.Empty<IState>();

        states = states.Append(unit.CreateState("CONNECTED", localizer["CONNECTED".ToLower()], true));

        foreach (var channelState in response.States.Span)
        {
            // A channel without an "address" setting defaults to 0, so it will match a response
            // entry whose address is 0.
            var channel = unit.GetNode(x => x.InternalType == "AX_TREZOR_DEVICE_CHANNEL" && x.Settings.Get<byte>("address", 0) == channelState.Address);
            if (channel is not null)
            {
                foreach (var (name, value) in channelState.State.getNames())
                {
                    // The RELAY flag is reported as BREAK (cable breakage) unless the channel's
                    // device_type setting is 1. When the setting is missing it defaults to -1, so
                    // RELAY is then reported as BREAK.
                    if(name == "RELAY" && channel.Settings.Get<int>("device_type", -1) != 1)
                    {
                        states = states.Append(channel.CreateState("BREAK", localizer["cable_breakage"], value));
                    }
                    else
                    {
                        states = states.Append(channel.CreateState(name, localizer[name.ToLower()], value));
                    }
                }
            }
        }

        return states;
    }

    /// <summary>
    /// Yields exactly eight pairs in a fixed order: UNKNOWN, always inactive, then one pair per
    /// flag. Because an inactive pair is produced for every flag that is clear, a flag that drops
    /// out between polls still turns its state off. For example, Alarm|Tamper gives ALARM and
    /// TAMPER active and all the others inactive.
    /// </summary>
    static IEnumerable<(string state, bool active)> getNames(this State state)
    {
        yield return  ("UNKNOWN", false);

        // Each flag below is tested on its own, so any combination of bits in the value maps to
        // its own set of active pairs.
        if (state.HasFlag(State.Alarm)) 
        {
            yield return ("ALARM", true);
        }
        else
        {
            yield return ("ALARM", false);
        }

        if (state.HasFlag(State.Disabled))
        {
            yield return ("DISABLED", true);
        }
        else
        {
            yield return ("DISABLED", false);
        }

        if (state.HasFlag(State.Power))
        {
            yield return ("POWER", true);
        }
        else
        {
            yield return ("POWER", false);
        }

        if (state.HasFlag(State.Relay))
        {
            yield return ("RELAY", true);
        }
        else
        {
            yield return ("RELAY", false);
        }

        if (state.HasFlag(State.Tamper))
        {
            yield return ("TAMPER", true);
        }
        else
        {
            yield return ("TAMPER", false);
        }

        if (state.HasFlag(State.ShortCircuit))
        {
            yield return ("SHORT_CIRCUIT", true);
        }
        else
        {
            yield return ("SHORT_CIRCUIT", false);
        }

        if (state.HasFlag(State.ShortCircuitPrm))
        {
            yield return ("SHORT_CIRCUIT_PRM", true);
        }
        else
        {
            yield return ("SHORT_CIRCUIT_PRM", false);
        }
    }
}
