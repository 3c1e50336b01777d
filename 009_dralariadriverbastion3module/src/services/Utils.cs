/*
 * Extension helpers that turn Bastion-3 data into unit states and events. Event names come from
 * localizing "evnt_" plus the lowercased id. UpdateAllStates picks the unit's possible state ids
 * from its internal-type suffix, rebuilds each one as active or inactive, and collects events for
 * the active ones. ResetTreeStateAsync applies this with only UNKNOWN active across a unit and all
 * its descendants. GetBastionStateString maps numeric device codes to state id strings.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.bastion3.module.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bastion3.module.services;

[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
public static class Utils
{
    /// <summary>
    /// The timestamp is forwarded only when one is given; with null, the unit's CreateEvent
    /// overload without a time argument is called.
    /// </summary>
    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, DateTime? dateTime, string description = "")
    {
        return dateTime == null 
            ? unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description)
            : unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, dateTime.Value);
    }

    /// <summary>
    /// Same choice as the overload above, but the settings are also passed to the unit's
    /// CreateEvent.
    /// </summary>
    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, ISettings parms, DateTime? dateTime, string description = "")
    {
        return dateTime == null 
            ? unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, parms)
            : unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, parms, dateTime.Value);
    }

    /// <summary>
    /// Walks the tree depth-first, each parent before its children; the recursion depth follows the
    /// tree depth.
    /// </summary>
    public static async ValueTask ResetTreeStateAsync(this IUnit unit, IDataBus<IIxrarenModel> dataBus, IStringLocalizer localizer, IFactory factory, CancellationToken token)
    {
        var (changed, states, events) = unit.UpdateAllStates(localizer, "UNKNOWN");

        // States are written before events, and only when at least one state changed; children are
        // visited either way.
        if (changed)
        {
            await dataBus.Write(states, token);
            await dataBus.Write(factory.CreateEvents(events), token);
        }

        foreach (var child in unit.GetChildren())
            await ResetTreeStateAsync(child, dataBus, localizer, factory, token);
    }

    public static string[] GetPossibleStates(this IUnit unit)
    {
        // The same suffix rule as the factory selects the list, so "X_DEVICE" yields the line
        // states. Unlisted suffixes fall back to the controller list, so the SCP arm and the
        // default arm give the same result.
        var type = unit.InternalType.Substring(unit.InternalType.LastIndexOf('_') + 1);
        return type switch
        {
            "SERVICE"    => Bastion3Consts.ALL_SERVICE_ST,
            "DEVICE"     => Bastion3Consts.ALL_LINE_ST,
            "LINE"       => Bastion3Consts.ALL_LINE_ST,
            "LAMP"       => Bastion3Consts.ALL_LAMP_ST,
            "GROUP"      => Bastion3Consts.ALL_GROUP_ST,
            "OUTPUT"     => Bastion3Consts.ALL_RELAY_ST,
            "SENSOR"     => Bastion3Consts.ALL_SENSOR_ST,
            "RELAY"      => Bastion3Consts.ALL_RELAY_ST,            
            "INPUT"      => Bastion3Consts.ALL_SENSOR_ST,
            "DOOR"       => Bastion3Consts.ALL_LOCK_ST,
            "GATE"       => Bastion3Consts.ALL_LOCK_ST,
            "TURNSTILE"  => Bastion3Consts.ALL_LOCK_ST,
            "AREA"       => Bastion3Consts.ALL_PERIMETER_ST,
            "PERIMETER"  => Bastion3Consts.ALL_PERIMETER_ST,
            "PARTITION"  => Bastion3Consts.ALL_PERIMETER_ST,
            "READER"     => Bastion3Consts.ALL_READER_ST,
            "SEGMENT"    => Bastion3Consts.ALL_SEGMENT_ST,
            "MODULE"     => Bastion3Consts.ALL_CONTROLLER_ST,
            "CONTROLLER" => Bastion3Consts.ALL_CONTROLLER_ST,
            "KLS"        => Bastion3Consts.ALL_CONTROLLER_ST,
            "SCP"        => Bastion3Consts.ALL_CONTROLLER_ST,
            _            => Bastion3Consts.ALL_CONTROLLER_ST
        };
    }

    /// <summary>
    /// Each possible state is rebuilt with IsActive true only when its id appears in activeStates.
    /// The comparison is exact and case-sensitive, so an id not in the possible list is ignored.
    /// </summary>
    public static StateUpdate UpdateAllStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
    {
        // events creation stuff
        var events = new List<IEvent>(activeStates.Length);

        var possibleStates = GetPossibleStates(unit);

        // update states
        var changed = false;
        
        foreach (var stateId in possibleStates)
        {
            var id = stateId.ToLower();
            var stateName = localizer["st_" + id];
            var eventName = localizer["evnt_" + id];
            var state = unit.CreateState(stateId, stateName, activeStates.Contains(stateId));

            // The OR keeps changed true once any single Update reports a change, and every state
            // is still updated.
            changed |= unit.ListCurrentStates.Update(state);

            // Only active states produce events, and only when the localizer returns a non-empty
            // name for "evnt_" plus the id. For example, an active FAULT with an empty
            // "evnt_fault" entry raises no event.
            if (!state.IsActive || string.IsNullOrEmpty(eventName))
                continue;
            
            var evnt = unit.CreateEvent(stateId, eventName);
            events.Add(evnt);
        }

        return new StateUpdate(changed, unit.ListCurrentStates, events);
    }
    
    /// <summary>
    /// Several codes share one id: 7 and 38 both give ALARM, and 3 and 15 both give DISARMED. Zero,
    /// negatives and any code not listed return UNKNOWN.
    /// </summary>
    public static string GetBastionStateString(int stateCode)
    {
        return stateCode switch
        {
            0 => "UNKNOWN",
            1 => "NORMAL",
            2 => "OFFLINE",
            3 => "DISARMED",
            4 or 6 or 7 or 8 or 9 or 26 or 27 or 28 or 37 or 38 or 39 or 49 => "ALARM",
            5 or 22 or 23 => "FAULT",
            10 or 11 => "TAMPER",
            12 or 13 => "ENTRY",
            20 or 21 => "EXIT",
            14 or 35 => "BLOCKED",
            15 => "DISARMED",
            16 or 17 or 18 or 19 => "UNLOCKED",
            24 or 25 => "DOOR_HELD",
            29 => "AJAR",
            30 => "BLOCKED_OPEN",
            31 => "RELAY_ON",
            32 => "RELAY_OFF",
            33 => "NOT_READY",
            34 or 41 => "ACTIVE",
            36 => "UNLOCKED_ALARM",
            40 => "PASSAGE",
            42 => "LOCKED_IN",
            43 => "LOCKED_OUT",
            44 => "UNLOCKED_IN",
            45 => "UNLOCKED_OUT",
            46 => "UNLOCKED_IN_LOCKED_OUT",
            47 => "LOCKED_IN_UNLOCKED_OUT",
            48 => "PARTIAL_ARMED",
            50 => "DISABLED",
            _ => "UNKNOWN"
        };
    }
}
