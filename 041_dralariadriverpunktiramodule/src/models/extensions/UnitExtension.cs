/*
 * Extension methods on units and the root node that switch connection and alarm states, read ids
 * and types from settings, locate a unit's parent or segment, and handle alarms down the unit
 * tree. Each state setter goes through ListCurrentStates.Update with a state built by CreateState.
 * That state's display text comes from the localizer, keyed by the lowercased state code. Alarm
 * handling uses ContainAlarmState to pick which children to recurse into. States set active
 * through SetState are graded by getAlarmLevel.
 */
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.driver.punktir_a.module.models.tree;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.punktir_a.module.models.extensions;

internal static class UnitExtension
{
    #region СОСТОЯНИЯ          
    /// <summary>
    /// Deactivates the disconnected and unknown states and activates connected. The returned bool
    /// combines the three Update results with | and &amp;&amp;.
    /// </summary>
    internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer)
    {
        return unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_DISCONNECTED, localizer[Constants.STATE_DISCONNECTED.ToLower()], false))
            | unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_UNKNOWN, localizer[Constants.STATE_UNKNOWN.ToLower()], false)) && unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_CONNECTED, localizer[Constants.STATE_CONNECTED.ToLower()], true));
    }
    /// <summary>
    /// Counterpart of SetConnected: activates disconnected and deactivates unknown and connected.
    /// </summary>
    internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer)
    {
        return unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_DISCONNECTED, localizer[Constants.STATE_DISCONNECTED.ToLower()], true))
            && unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_UNKNOWN, localizer[Constants.STATE_UNKNOWN.ToLower()], false)) | unit.ListCurrentStates.Update(unit.CreateState(Constants.STATE_CONNECTED, localizer[Constants.STATE_CONNECTED.ToLower()], false));
    }

    /// <summary>
    /// A unit that is not a line counts as disconnected when a disconnected or unknown state is
    /// active on it. A controller or sensor line counts as disconnected only when every child does,
    /// and a line with no children yields true because All on an empty sequence is true. Example: a
    /// sensor line with one child holding active STATE_UNKNOWN and another holding only
    /// STATE_CONNECTED gives false.
    /// </summary>
    internal static bool IsDisconnectedUnit(this IUnit unit)
    {
        if (unit.InternalType is not ("AX_PUNKTIR_A_CONTROLLER_LINE" or "AX_PUNKTIR_A_SENSOR_LINE"))
        {
            return unit.ListCurrentStates.StatesCollection.Any(x => x.State is "STATE_DISCONNECTED" or "STATE_UNKNOWN" && x.IsActive);
        }

        return unit.GetChildren().All(x => x.ListCurrentStates.StatesCollection.Any(s => s.State is "STATE_DISCONNECTED" or "STATE_UNKNOWN" && s.IsActive));
    }
    #endregion СОСТОЯНИЯ

    /// <summary>
    /// Returns true when configGuid differs from the root's stored param_config_guid and false when
    /// they match. A missing setting yields null, so any non-null configGuid then returns true.
    /// </summary>
    internal static bool ValidateConfigUid(this RootNode<IPunktirAApi> root, string configGuid, IStringLocalizer localizer)
    {
        return configGuid != root.Settings[Constants.PARAM_CONFIG_GUID]?.ToString();

    }

    /// <summary>
    /// Activates the state with the level from getAlarmLevel, so alarm codes are raised as
    /// Critical.
    /// </summary>
    internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        return unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], true, unit.getAlarmLevel(state)));
    }

    /// <summary>
    /// Deactivates the state without an alarm level. The Update result is discarded.
    /// </summary>
    internal static void UnsetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], false));
    }

    internal static long GetId(this IUnit unit) => unit.Settings.Get<long>(Constants.PARAM_ADDR, -1);

    internal static string GetControllerType(this IUnit unit) => unit.Settings.Get(Constants.PARAM_STRING_ITEM_TYPE, "");

    /// <summary>
    /// Searches from the root for the node whose direct children include this exact unit instance
    /// (== on an interface compares references) and returns that node's id. Throws
    /// InvalidOperationException when no node is found.
    /// </summary>
    internal static long GetParentId(this IUnit unit, RootNode<IPunktirAApi> root)
    {
        return (root.GetNode(x => x.GetChildren().Any(y => y == unit))?.GetId() ?? throw new InvalidOperationException());

    }

    /// <summary>
    /// Returns the id of the first top-level child of the root whose subtree contains this unit's
    /// Uid. First throws InvalidOperationException when no child does.
    /// </summary>
    internal static long GetSegmentId(this IUnit unit, RootNode<IPunktirAApi> root)
    {
        return root.GetChildren().First(x => x.GetNode(unit.Uid) != null).GetId();
    }

    /// <summary>
    /// True when root or any descendant has the same id as targetUnit. Ids come from GetId, so two
    /// units without param_addr both read -1 and match.
    /// </summary>
    private static bool IsUnitInBranch(this IUnit root, IUnit targetUnit)
    {
        return root.GetId() == targetUnit.GetId() || root.GetChildren().Any(child => child.IsUnitInBranch(targetUnit));
    }

    #region Алармы
    /// <summary>
    /// If the unit's own alarms are handled, it is set to STATE_NORMAL and its children are not
    /// visited. Otherwise each child currently holding an alarm state is handled recursively. The
    /// result is then true whenever at least one such child existed, regardless of the children's
    /// own results.
    /// </summary>
    public static bool HandleAlarm(this IUnit unit, IStringLocalizer localizer)
    {
        if (unit.ListCurrentStates.HandleAlarms())
        {
            return unit.SetState(localizer, Constants.STATE_NORMAL);
        }

        List<IUnit> alarmUnits = unit.GetChildren()
            .Where(x => x.ContainAlarmState().Item1)
            .ToList();

        foreach (IUnit alarmUnit in alarmUnits)
        {
            alarmUnit.HandleAlarm(localizer);
        }

        return alarmUnits.Count != 0;
    }

    /// <summary>
    /// Only sensors and inputs can report an alarm. Every other type gives (false, "").
    /// </summary>
    internal static (bool isAlarm, string) ContainAlarmState(this IUnit unit)
    {
        List<string> activeStates = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State)
            .ToList();

        List<string> alarmStates = unit.InternalType switch
        {
            "AX_PUNKTIR_A_SENSOR" => activeStates.Intersect(SensorUnit.AlarmStates).ToList(),
            "AX_PUNKTIR_A_INPUT" => activeStates.Intersect(InputUnit.AlarmStates).ToList(),
            _ => new List<string>()
        };

        // Intersect keeps the order of activeStates, so the first active state found in the type's
        // alarm list is returned. Example: active states [STATE_NORMAL, ALARM] on a sensor whose
        // AlarmStates contains ALARM give (true, "ALARM").
        return alarmStates.Count != 0 ? (true, alarmStates.First()) : (false, "");
    }
    #endregion

    /// <summary>
    /// Eight state codes map to Critical. Everything else, including the remaining LKA and module
    /// fault states, maps to Normal.
    /// </summary>
    private static AlarmLevel getAlarmLevel(this IUnit unit, string state)
    {
        return state switch
        {
            Constants.STATE_ALARM => AlarmLevel.Critical,
            Constants.STATE_ALARM_ON_VIBRATION_CHANNEL => AlarmLevel.Critical,
            Constants.STATE_ALARM_ON_IR_CHANNEL => AlarmLevel.Critical,
            Constants.STATE_CABLE_BREAK => AlarmLevel.Critical,
            Constants.STATE_SHORT_CIRCUIT => AlarmLevel.Critical,
            Constants.STATE_ALARMINGLY_ACTIVE => AlarmLevel.Critical,
            Constants.STATE_LKA_CASE_OPENED => AlarmLevel.Critical,
            Constants.STATE_LKA_BREAK_LINE_OF_MODULES => AlarmLevel.Critical,
            _ => AlarmLevel.Normal,
        };
    }
}
