/*
 * Keeps the named states on a unit's ListCurrentStates in step with a Trezor2 API. Each setter
 * builds a state with CreateState, labels it by looking up the lowercased state name in the
 * localizer, and hands it to Update. Results are combined with the non-short-circuit | or |=, so
 * every Update in a setter runs and the method returns the OR of all the results. Connection,
 * arm/disarm and circle states are written in groups so that members of a group stay consistent,
 * while the anomaly setters leave NORMAL to the caller. ApplyEventToState, ApplyDeviceStates and
 * ApplyPortStates route events and API models into these setters.
 */
using dralaria.driver.trezor2.module.services.api.models;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using System.Linq;

namespace dralaria.driver.trezor2.module.extensions
{
    internal static class StateExtensions
    {
        /// <summary>
        /// These are the nine circle states. SetCircleStatus writes every one, and the mapped one
        /// is the only state written as active. NORMAL is in this list, so a circle update also
        /// overwrites the NORMAL that the anomaly setters manage.
        /// </summary>
        static readonly string[] ALL_CIRCLE_STATES =
        {
            Consts.States.NORMAL, Consts.States.BROKEN, Consts.States.UNABLE_CONNECT,
            Consts.States.NOT_CONNECTED, Consts.States.NO_DEVICES, Consts.States.DEVICE_LOST,
            Consts.States.DEVICE_PROBLEM, Consts.States.DEVICES_FINDING, Consts.States.UNKNOWN
        };

        /// <summary>
        /// ALARM must stay first: ClearAlarm skips the first entry to test the remaining anomalies,
        /// so reordering this list would make it ignore a different state.
        /// </summary>
        static readonly string[] ANOMALY_STATES =
        {
            Consts.States.ALARM, Consts.States.FAULT, Consts.States.CABLE_BREAK, Consts.States.CABLE_SHORT_CIRCUIT
        };

        /// <summary>
        /// Compares names with ordinal, case-sensitive ==. A state absent from the collection
        /// counts as inactive, as does one that is present but not active.
        /// </summary>
        internal static bool IsActiveState(this IUnit unit, string state) =>
            unit.ListCurrentStates.StatesCollection.Any(x => x.State == state && x.IsActive);

        /// <summary>
        /// True only while ALARM is active; it reads the state and changes nothing.
        /// </summary>
        internal static bool IsAlarmSticky(this IUnit unit) => unit.IsActiveState(Consts.States.ALARM);

        /// <summary>
        /// DISCONNECTED and UNKNOWN are written inactive and CONNECTED active. Unlike
        /// SetDisconnected, this leaves NORMAL as it was.
        /// </summary>
        internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.DISCONNECTED, ((string)localizer[Consts.States.DISCONNECTED.ToLower()]), false)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.UNKNOWN, ((string)localizer[Consts.States.UNKNOWN.ToLower()]), false)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.CONNECTED, ((string)localizer[Consts.States.CONNECTED.ToLower()]), true));

        /// <summary>
        /// Besides flipping the connection states and clearing UNKNOWN, this also clears NORMAL, so
        /// a disconnected unit stops showing NORMAL.
        /// </summary>
        internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.DISCONNECTED, ((string)localizer[Consts.States.DISCONNECTED.ToLower()]), true)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.UNKNOWN, ((string)localizer[Consts.States.UNKNOWN.ToLower()]), false)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.CONNECTED, ((string)localizer[Consts.States.CONNECTED.ToLower()]), false)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), false));

        internal static bool SetCircleStatus(this IUnit unit, string apiStatus, IStringLocalizer localizer)
        {
            // Example: a status that matches none of the API constants, including null, maps to
            // UNKNOWN. UNKNOWN is then written active and the other eight inactive.
            var Expected = MapCircleStatus(apiStatus);
            var changed = false;
            foreach (var s in ALL_CIRCLE_STATES)
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(s, ((string)localizer[s.ToLower()]), s == Expected));
            return changed;
        }

        /// <summary>
        /// Only the alarm state carries the Alarm level; the other single-state setters use
        /// CreateState's default level.
        /// </summary>
        internal static bool SetPortAlarm(this IUnit unit, bool active, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.ALARM, ((string)localizer[Consts.States.ALARM.ToLower()]), active,
                    AlarmLevel.Alarm));

        /// <summary>
        /// The FAULT, CABLE_BREAK, CABLE_SHORT_CIRCUIT and TAMPER setters each write one state and
        /// do not touch NORMAL; callers such as SetPortStates derive NORMAL themselves.
        /// </summary>
        internal static bool SetFault(this IUnit unit, bool active, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.FAULT, ((string)localizer[Consts.States.FAULT.ToLower()]), active));

        internal static bool SetCableBreak(this IUnit unit, bool active, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.CABLE_BREAK, ((string)localizer[Consts.States.CABLE_BREAK.ToLower()]), active));

        internal static bool SetCableShortCircuit(this IUnit unit, bool active, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.CABLE_SHORT_CIRCUIT, ((string)localizer[Consts.States.CABLE_SHORT_CIRCUIT.ToLower()]), active));

        internal static bool SetTamper(this IUnit unit, bool active, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.TAMPER, ((string)localizer[Consts.States.TAMPER.ToLower()]), active));

        /// <summary>
        /// Writes ARM active and DISARM inactive together so the pair stays opposite; SetDisarm
        /// below does the mirror image.
        /// </summary>
        internal static bool SetArm(this IUnit unit, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.ARM, ((string)localizer[Consts.States.ARM.ToLower()]), true)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.DISARM, ((string)localizer[Consts.States.DISARM.ToLower()]), false));

        internal static bool SetDisarm(this IUnit unit, IStringLocalizer localizer) =>
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.DISARM, ((string)localizer[Consts.States.DISARM.ToLower()]), true)) |
            unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.ARM, ((string)localizer[Consts.States.ARM.ToLower()]), false));

        /// <summary>
        /// Clears the four anomalies and TAMPER, sets NORMAL active, then disarms. Unlike the
        /// NORMAL event path, this also clears TAMPER and changes ARM/DISARM, while OFF is left as
        /// is.
        /// </summary>
        internal static bool SetDisarmClearAnomalies(this IUnit unit, IStringLocalizer localizer)
        {
            var changed = false;
            foreach (var s in ANOMALY_STATES)
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(s, ((string)localizer[s.ToLower()]), false));
            // TAMPER goes through SetTamper because it is not in ANOMALY_STATES.
            changed |= unit.SetTamper(false, localizer);
            changed |= unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), true));
            changed |= unit.SetDisarm(localizer);
            return changed;
        }

        /// <summary>
        /// NORMAL is set again only when no anomaly other than ALARM is active and TAMPER is not
        /// active.
        /// </summary>
        internal static bool ClearAlarm(this IUnit unit, IStringLocalizer localizer)
        {
            var changed = unit.SetPortAlarm(false, localizer);
            // Example: with FAULT still active, ALARM is cleared but NORMAL is not written at all,
            // so it keeps whatever value it had.
            if (!ANOMALY_STATES.Skip(1).Any(s => unit.IsActiveState(s)) && !unit.IsActiveState(Consts.States.TAMPER))
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), true));
            return changed;
        }

        internal static bool SetDeviceStatus(this IUnit unit, bool? missing, bool? active, bool? enabled, IStringLocalizer localizer)
        {
            var changed = false;
            // Only an explicit true means missing; null or false counts as connected.
            if (missing == true) changed |= unit.SetDisconnected(localizer);
            else changed |= unit.SetConnected(localizer);
            // OFF is only raised here. An enabled value of null or true leaves OFF unchanged
            // rather than clearing it.
            if (enabled == false)
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(Consts.States.OFF, ((string)localizer[Consts.States.OFF.ToLower()]), true));
            return changed;
        }

        internal static bool SetPortStates(this IUnit unit,
            bool alarm, bool fault, bool off,
            bool cableBreak, bool cableShortCircuit,
            bool deviceMissing, IStringLocalizer localizer)
        {
            var changed = false;
            // A missing device wins over every port flag. The unit is disconnected, and ALARM,
            // FAULT, OFF, both cable states and NORMAL are cleared. The early return skips the
            // flags entirely.
            if (deviceMissing)
            {
                changed |= unit.SetDisconnected(localizer);
                changed |= unit.SetPortAlarm(false, localizer);
                changed |= unit.SetFault(false, localizer);
                changed |= unit.ListCurrentStates.Update(unit.CreateState(Consts.States.OFF, ((string)localizer[Consts.States.OFF.ToLower()]), false));
                changed |= unit.SetCableBreak(false, localizer);
                changed |= unit.SetCableShortCircuit(false, localizer);
                changed |= unit.ListCurrentStates.Update(unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), false));
                return changed;
            }

            changed |= unit.SetConnected(localizer);
            // OFF counts as an anomaly for NORMAL here even though it is not in ANOMALY_STATES.
            // For example, off set to true with every other flag false still writes NORMAL
            // inactive. TAMPER is neither read nor written.
            var anyAnomaly = alarm || fault || off || cableBreak || cableShortCircuit;
            changed |= unit.SetPortAlarm(alarm, localizer);
            changed |= unit.SetFault(fault, localizer);
            changed |= unit.ListCurrentStates.Update(unit.CreateState(Consts.States.OFF, ((string)localizer[Consts.States.OFF.ToLower()]), off));
            changed |= unit.SetCableBreak(cableBreak, localizer);
            changed |= unit.SetCableShortCircuit(cableShortCircuit, localizer);
            changed |= unit.ListCurrentStates.Update(unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), !anyAnomaly));
            return changed;
        }

        internal static bool ApplyEventToState(this IUnit unit, string eventType, IStringLocalizer localizer)
        {
            // Each known event maps to one setter, and an unlisted event type writes nothing and
            // returns false. The TAMPER and OFF events only raise their state, and no event here
            // lowers them.
            switch (eventType)
            {
                case Consts.Events.DEVICE_MISSING:
                    return unit.SetDisconnected(localizer);
                case Consts.Events.DEVICE_FOUND:
                    return unit.SetConnected(localizer);
                case Consts.Events.ARM:
                    return unit.SetArm(localizer);
                case Consts.Events.DISARM:
                    return unit.SetDisarm(localizer);
                case Consts.Events.TAMPER:
                    // NORMAL is not cleared here, so NORMAL and TAMPER can both be active
                    // afterwards.
                    return unit.SetTamper(true, localizer);
                case Consts.Events.OFF:
                    return unit.ListCurrentStates.Update(
                        unit.CreateState(Consts.States.OFF, ((string)localizer[Consts.States.OFF.ToLower()]), true));
                case Consts.Events.NORMAL:
                    return clearAnomaliesSetNormal(unit, localizer);
                case Consts.Events.ALARM:
                    return setExclusiveAnomaly(unit, Consts.States.ALARM, localizer);
                case Consts.Events.FAULT:
                    return setExclusiveAnomaly(unit, Consts.States.FAULT, localizer);
                case Consts.Events.CABLE_BREAK:
                    return setExclusiveAnomaly(unit, Consts.States.CABLE_BREAK, localizer);
                case Consts.Events.CABLE_SHORT_CIRCUIT:
                    return setExclusiveAnomaly(unit, Consts.States.CABLE_SHORT_CIRCUIT, localizer);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Clears the four anomalies at CreateState's default level and sets NORMAL active. TAMPER,
        /// OFF and the connection states are left untouched.
        /// </summary>
        static bool clearAnomaliesSetNormal(IUnit unit, IStringLocalizer localizer)
        {
            var changed = false;
            foreach (var s in ANOMALY_STATES)
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(s, ((string)localizer[s.ToLower()]), false));
            changed |= unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), true));
            return changed;
        }

        /// <summary>
        /// Anomalies are mutually exclusive on events: the target goes active at the Alarm level, the
        /// others are cleared at the Normal level, and NORMAL is cleared.
        /// </summary>
        static bool setExclusiveAnomaly(IUnit unit, string anomaly, IStringLocalizer localizer)
        {
            var changed = false;
            foreach (var s in ANOMALY_STATES)
            {
                // Example: a FAULT event writes FAULT active at the Alarm level and ALARM and both
                // cable states inactive at the Normal level, then writes NORMAL inactive.
                var isTarget = s == anomaly;
                changed |= unit.ListCurrentStates.Update(
                    unit.CreateState(s, ((string)localizer[s.ToLower()]), isTarget,
                        isTarget ? AlarmLevel.Alarm : AlarmLevel.Normal));
            }
            changed |= unit.ListCurrentStates.Update(
                unit.CreateState(Consts.States.NORMAL, ((string)localizer[Consts.States.NORMAL.ToLower()]), false));
            return changed;
        }

        /// <summary>
        /// A parent's ALARM and FAULT follow its children: each is active while any child holds
        /// it, so an ancestor lights up with the unit below it and goes out when all are cleared.
        /// </summary>
        internal static bool RecalcParentAlarmAggregate(this IUnit unit, IStringLocalizer localizer) =>
            unit.SetPortAlarm(unit.GetChildren().Any(c => c.IsActiveState(Consts.States.ALARM)), localizer) |
            unit.SetFault(unit.GetChildren().Any(c => c.IsActiveState(Consts.States.FAULT)), localizer);

        /// <summary>
        /// Passes the nullable Missing, Active and Enabled values through unchanged, so their null
        /// handling is decided by SetDeviceStatus.
        /// </summary>
        internal static bool ApplyDeviceStates(this IUnit unit, ApiDevice device, IStringLocalizer localizer) =>
            unit.SetDeviceStatus(device.Missing, device.Active, device.Enabled, localizer);

        /// <summary>
        /// deviceMissing comes from the caller rather than from the port, so a true value clears
        /// the port whatever the port's own flags say.
        /// </summary>
        internal static bool ApplyPortStates(this IUnit unit, ApiDevicePort port, bool deviceMissing, IStringLocalizer localizer) =>
            unit.SetPortStates(
                port.Alarm,
                port.Fault,
                port.Off,
                port.CableBreak,
                port.CableShortCircuit,
                deviceMissing,
                localizer);

        /// <summary>
        /// Unlisted API strings and null fall to the discard arm and map to UNKNOWN, so the result
        /// is always one of ALL_CIRCLE_STATES.
        /// </summary>
        internal static string MapCircleStatus(string apiStatus) => apiStatus switch
        {
            Consts.ApiCircleStatuses.NORMAL            => Consts.States.NORMAL,
            Consts.ApiCircleStatuses.BROKEN            => Consts.States.BROKEN,
            Consts.ApiCircleStatuses.UNABLE_TO_CONNECT => Consts.States.UNABLE_CONNECT,
            Consts.ApiCircleStatuses.NOT_CONNECTED     => Consts.States.NOT_CONNECTED,
            Consts.ApiCircleStatuses.NO_DEVICES        => Consts.States.NO_DEVICES,
            Consts.ApiCircleStatuses.DEVICE_LOST       => Consts.States.DEVICE_LOST,
            Consts.ApiCircleStatuses.DEVICE_PROBLEM    => Consts.States.DEVICE_PROBLEM,
            Consts.ApiCircleStatuses.DEVICES_FINDING   => Consts.States.DEVICES_FINDING,
            _                                          => Consts.States.UNKNOWN
        };
    }
}
