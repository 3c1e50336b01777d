/*
 * Keeps each unit's list of states in step with connection changes and incoming values. A unit's
 * possible states depend on its internal type, and UpdateAllStates rewrites every one of them as
 * active or inactive, reporting whether anything changed; callers write the unit's state list to
 * the root's data bus only on such a change. SetAllUnitsStates applies a connection state to every
 * node, and CheckNodeState classifies a variable's value as SendEvent does but without sending
 * events.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Opc.Ua;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.opc.ua.module.extensions;

internal static class StateExtension
{
    /// <summary>
    /// An unknown state throws on the first node before any unit is updated; with no nodes nothing
    /// is thrown. For CONNECTED a node that is a RootNode becomes CONNECTED and every other node
    /// NORMAL.
    /// </summary>
    public static async ValueTask SetAllUnitsStates(this RootNode<IOpcUaApi> root, string state, IStringLocalizer localizer,  CancellationToken token)
    {
        var nodes = root.GetNodes();
        foreach (var node in nodes)
        {
            var newState = state switch
            {
                "CONNECTED" => node is RootNode<IOpcUaApi> ? "CONNECTED" : "NORMAL",
                "DISCONNECTED" => "DISCONNECTED",
                _ => throw new ArgumentException("Unknown state"),
            };
            var isUpdated = node.UpdateAllStates(localizer, newState);
            if (isUpdated)
            {
                await root.DataBus.Write(node.ListCurrentStates, token);
            }
        }
    }
    /// <summary>
    /// Each possible state is recreated with its active flag set when its id is among activeStates;
    /// ids outside the unit's possible set are ignored, e.g. ALARM passed to an AX_OPC_UA_VARIABLE
    /// unit changes nothing.
    /// </summary>
    public static bool UpdateAllStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
    {
        var possibleStateIds = unit.getPossibleStates();
        bool isStateUpdated = false;

        foreach (var stateId in possibleStateIds)
        {
            // Every state is built with AlarmLevel.NONE.
            var state = dralaria.primitives.extension.StateExtension.CreateState(unit, stateId, getStateFriendlyName(stateId, localizer), activeStates.Contains(stateId), AlarmLevel.NONE);
            // The non-short-circuit |= makes every state get updated even after an earlier one
            // reported a change.
            isStateUpdated |= unit.ListCurrentStates.Update(state);
        }
        return isStateUpdated;
    }

    static string[] getPossibleStates(this IUnit unit)
    {
        // Unknown internal types, objects included, only ever have NORMAL and DISCONNECTED.
        return unit.InternalType switch
        {
            "AX_OPC_UA_SERVER" => new[] { "CONNECTED", "DISCONNECTED" },
            "AX_OPC_UA_NUMERIC_VARIABLE" => new[] { "NORMAL", "DISCONNECTED", "ALARM", "GOOD", "BAD", "UNCERTAIN" },
            "AX_OPC_UA_VARIABLE" => new[] { "NORMAL", "DISCONNECTED", "ACTIVE", "GOOD", "BAD", "UNCERTAIN" },
            _ => new[] { "NORMAL", "DISCONNECTED" },
        };
    }

    static string getStateFriendlyName(string stateId, IStringLocalizer localizer)
    {
        // NORMAL uses the key "normal"; every other id is prefixed, e.g. ALARM looks up
        // "state_alarm".
        return stateId == "NORMAL" ? localizer[stateId.ToLower()] : localizer["state_" + stateId.ToLower()];
    }

    /// <summary>
    /// Unlike SendEvent, a bad limit or activation value is only logged here together with the
    /// unit's node id, and units of any other internal type are left unchanged.
    /// </summary>
    public static async ValueTask CheckNodeState(this RootNode<IOpcUaApi> root, IUnit sourceUnit, DataValue dataValue, IStringLocalizer localizer, ILogger logger, CancellationToken token)
    {
        try
        {
            string stateId;
            if (sourceUnit.InternalType == "AX_OPC_UA_NUMERIC_VARIABLE")
            {
                var minLimit = sourceUnit.Settings.Get<string>("param_min_alarm_value", string.Empty);
                var maxLimit = sourceUnit.Settings.Get<string>("param_max_alarm_value", string.Empty);

                if (EventExtension.IsAlarm(dataValue, minLimit, maxLimit, localizer))
                {
                    stateId = "ALARM";
                }
                else
                {
                    stateId = "NORMAL";
                }
                var statusId = GetStatusId(dataValue);
                // Same active set as in SendEvent: with a status id a NORMAL result keeps only the
                // status, so NORMAL itself ends inactive.
                var newState = statusId != null ? stateId == "NORMAL" ? new[] { statusId } : new[] { stateId, statusId } : new[] { stateId };
                var isUpdated = sourceUnit.UpdateAllStates(localizer, newState);
                if (isUpdated)
                {
                    await root.DataBus.Write(sourceUnit.ListCurrentStates, token);
                }
            }
            if (sourceUnit.InternalType == "AX_OPC_UA_VARIABLE")
            {
                var value = sourceUnit.Settings.Get<string>("param_activation_value", string.Empty);
                if (EventExtension.IsEqualToValue(dataValue, value, localizer))
                {
                    stateId = "ACTIVE";
                }
                else
                {
                    stateId = "NORMAL";
                }
                var statusId = GetStatusId(dataValue);
                var newState = statusId != null ? stateId == "NORMAL" ? new[] { statusId } : new[] { stateId, statusId } : new[] { stateId };
                var isUpdated = sourceUnit.UpdateAllStates(localizer, newState);
                if (isUpdated)
                {
                    await root.DataBus.Write(sourceUnit.ListCurrentStates, token);
                }
            }
        }
        catch (Exception ex)
        {
            logger.LogError(DriverConsts.LogId, "CheckNodeState (NodeId = {0}) failed: {1}", sourceUnit.Settings.Get("param_node_id"), ex.Message);
        }
    }

    /// <summary>
    /// Checks run good, then uncertain, then bad, and the first match wins; null is returned when
    /// none matches, in which case callers activate only the value state.
    /// </summary>
    public static string GetStatusId(DataValue dataValue)
    {
        if (StatusCode.IsGood(dataValue.StatusCode))
            return "GOOD";
        if (StatusCode.IsUncertain(dataValue.StatusCode))
            return "UNCERTAIN";
        if (StatusCode.IsBad(dataValue.StatusCode))
            return "BAD";
        return null;
    }
}
