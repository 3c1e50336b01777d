/*
 * Turns an incoming OPC UA event into state updates and bus events for the unit it came from.
 * SendEvent finds the unit by internal type and node id. For value changes on variable units it
 * classifies the value with IsAlarm or IsEqualToValue, updates the unit's states through
 * StateExtension, and writes the state list and events to the root's data bus. GetNodeInfo builds
 * the settings attached to each event: node and root names, timestamps and a status value. Limit
 * and activation strings from unit settings are parsed with the live value's own type converter,
 * so they compare in its native type.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Opc.Ua;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;


using ISettings = dralaria.primitives.poco.interfaces.ISettings;
using SettingsExtension = dralaria.primitives.extension.SettingsExtension;

namespace dralaria.driver.opc.ua.module.extensions;

public static class EventExtension
{
    /// <summary>
    /// Sends nothing when no unit matches. An ArgumentException, such as one raised by a badly
    /// formed limit, is reported as the original event plus an error event. Any other exception
    /// from the try block is only logged.
    /// </summary>
    public static async ValueTask SendEvent(this RootNode<IOpcUaApi> root, OpcUaEvent opcUaEvent, IStringLocalizer localizer, ILogger logger, CancellationToken token)
    {
        // The event time is the server's source time only when the root's use_source_time setting
        // is true, otherwise the local time at receipt; nowTime is kept apart as the module
        // timestamp in the node info.
        var useSourceTime = root.Settings.Get<bool>("use_source_time", false);
        var nowTime = DateTime.Now;
        var time = useSourceTime ? opcUaEvent.SourceTime : nowTime;
        try
        {
            // Value changes are looked up among variable units, numeric or not by the event's
            // flag; every other event id is looked up among object units only.
            var sourceInternalType = opcUaEvent.EventId == "EVENT_VALUE_CHANGED" ? (opcUaEvent.IsNumericType ? "AX_OPC_UA_NUMERIC_VARIABLE" : "AX_OPC_UA_VARIABLE") : "AX_OPC_UA_OBJECT";

            // A unit matches on both internal type and its param_node_id setting; with no match
            // the method returns without writing anything.
            var sourceUnit = root.GetNode(node => node.InternalType == sourceInternalType && node.Settings.Get<string>("param_node_id") == opcUaEvent.SourceNodeId);
            if (sourceUnit == null) return;
            if (opcUaEvent.EventId == "EVENT_VALUE_CHANGED")
            {
                if (sourceInternalType == "AX_OPC_UA_NUMERIC_VARIABLE")
                {
                    // Empty limits are skipped by IsAlarm, so a unit with neither limit set never
                    // alarms.
                    var minLimit = sourceUnit.Settings.Get<string>("param_min_alarm_value", string.Empty);
                    var maxLimit = sourceUnit.Settings.Get<string>("param_max_alarm_value", string.Empty);
                    string eventId;
                    string stateId;
                    // A value that is not a DataValue is treated as not in alarm.
                    if (opcUaEvent.Value is Opc.Ua.DataValue dataValue && dataValue.IsAlarm(minLimit, maxLimit, localizer))
                    {
                        eventId = "EVENT_ALARM";
                        stateId = "ALARM";
                    }
                    else
                    {
                        eventId = "EVENT_VALUE_CHANGED";
                        stateId = "NORMAL";
                    }
                    var statusId = StateExtension.GetStatusId(opcUaEvent.Value as Opc.Ua.DataValue);
                    // Worked cases: status GOOD with ALARM gives [ALARM, GOOD]; status GOOD with
                    // NORMAL gives [GOOD] alone, leaving NORMAL inactive; no status id gives just
                    // [ALARM] or [NORMAL].
                    var newState = statusId != null ? stateId == "NORMAL" ? new[] { statusId } : new[] { stateId, statusId } : new[] { stateId };
                    var isUpdated = sourceUnit.UpdateAllStates(localizer, newState);
                    // The state list is written only when at least one state actually changed, and
                    // the extra NORMAL event only when that change happened while the value is
                    // normal, so repeated normal values do not repeat it.
                    if (isUpdated)
                    {
                        await root.DataBus.Write(sourceUnit.ListCurrentStates, token);
                        if(stateId == "NORMAL")
                        {
                            var normalEvent = dralaria.primitives.extension.EventExtension.CreateEvent(sourceUnit, "NORMAL", localizer["NORMAL".ToLower()], string.Empty, GetNodeInfo(root, sourceUnit, opcUaEvent.Value, nowTime, opcUaEvent.SourceTime), time);
                            await root.DataBus.Write(normalEvent, token);
                        }             
                    }
                    // The event itself is written on every value change, alarm or not, after any
                    // state writes, with the DataValue text as its value.
                    var stateEvent = dralaria.primitives.extension.EventExtension.CreateEvent(sourceUnit, eventId, localizer[eventId.ToLower()], opcUaEvent.Value.ToString(), GetNodeInfo(root, sourceUnit, opcUaEvent.Value, nowTime, opcUaEvent.SourceTime), time);
                    await root.DataBus.Write(stateEvent, token);
                    return;
                }
                if (sourceInternalType == "AX_OPC_UA_VARIABLE")
                {
                    // Unlike the numeric branch, the event id here stays EVENT_VALUE_CHANGED
                    // whether or not the activation value matches; only the state differs, and no
                    // extra NORMAL event is sent.
                    var value = sourceUnit.Settings.Get<string>("param_activation_value", string.Empty);
                    var eventId = "EVENT_VALUE_CHANGED";
                    string stateId;
                    if (opcUaEvent.Value is Opc.Ua.DataValue dataValue && dataValue.IsEqualToValue(value, localizer))
                    {
                        stateId = "ACTIVE";
                    }
                    else 
                    {
                        stateId = "NORMAL";
                    }
                    var statusId = StateExtension.GetStatusId(opcUaEvent.Value as Opc.Ua.DataValue);
                    var newState = statusId != null ? stateId == "NORMAL" ? new[] { statusId } : new[] { stateId, statusId } : new[] { stateId };
                    var isUpdated = sourceUnit.UpdateAllStates(localizer, newState);
                    if (isUpdated)
                    {
                        await root.DataBus.Write(sourceUnit.ListCurrentStates, token);
                    }
                    var stateEvent = dralaria.primitives.extension.EventExtension.CreateEvent(sourceUnit, eventId, localizer[eventId.ToLower()], opcUaEvent.Value.ToString(), GetNodeInfo(root, sourceUnit, opcUaEvent.Value, nowTime, opcUaEvent.SourceTime), time);
                    await root.DataBus.Write(stateEvent, token);
                    return;
                }
            }
            // Only events other than EVENT_VALUE_CHANGED reach this point, since both variable
            // branches return; a string value passes as is, anything else goes through ToString,
            // so a null value raises an exception that the general handler logs.
            var valueText = opcUaEvent.Value is string stringValue ? stringValue : opcUaEvent.Value.ToString();
            var eventForSending = dralaria.primitives.extension.EventExtension.CreateEvent(sourceUnit, opcUaEvent.EventId, localizer[opcUaEvent.EventId.ToLower()], valueText, GetNodeInfo(root, sourceUnit, opcUaEvent.Value, nowTime, opcUaEvent.SourceTime), time);
            await root.DataBus.Write(eventForSending, token);
        }
        catch (ArgumentException ex)
        {
            // The unit is looked up again among numeric variables only; when found, the original
            // event is written first, then an error event carrying the exception message.
            var sourceUnit = root.GetNode(node => node.InternalType == "AX_OPC_UA_NUMERIC_VARIABLE" && node.Settings.Get<string>("param_node_id") == opcUaEvent.SourceNodeId);
            if (sourceUnit == null) return;
            var ev = dralaria.primitives.extension.EventExtension.CreateEvent(sourceUnit, opcUaEvent.EventId, localizer[opcUaEvent.EventId.ToLower()], opcUaEvent.Value.ToString(), GetNodeInfo(root, sourceUnit, opcUaEvent, nowTime, opcUaEvent.SourceTime), time);
            await root.DataBus.Write(ev, token);
            var error = dralaria.primitives.extension.EventExtension.CreateErrorEvent(sourceUnit, localizer, ex.Message, GetNodeInfo(root, sourceUnit, opcUaEvent, nowTime, opcUaEvent.SourceTime), time);
            await root.DataBus.Write(error, token);
        }
        catch (Exception ex)
        {
            // The event is dropped after logging under the driver's log id.
            logger.LogError(DriverConsts.LogId, "An error occurred when sending event: {0}", ex.Message);
        }
    }

    /// <summary>
    /// Returns true when the value is below a non-empty minimum or above a non-empty maximum, both
    /// bounds exclusive. Example: a Double 12.5 with limits "0" and "10" converts them to 0.0 and
    /// 10.0; 12.5 compared to 10.0 is positive, so true. A null or non-IComparable value gives
    /// false.
    /// </summary>
    public static bool IsAlarm(this Opc.Ua.DataValue dataValue, string minLimit, string maxLimit, IStringLocalizer localizer)
    {
        var dataValueValue = dataValue.WrappedValue.Value;
        if (dataValueValue == null)
            return false;
        // The converter comes from the value's runtime type, so the parsed limit has that same
        // type, as CompareTo requires.
        var dataConverter = TypeDescriptor.GetConverter(dataValue.WrappedValue.Value.GetType());
        var isAlarm = false;
        if (!(dataValueValue is IComparable comparableValue))
            return isAlarm;

        if (!string.IsNullOrWhiteSpace(minLimit))
        {
            try
            {
                var minValue = dataConverter.ConvertFromString(minLimit);
                isAlarm |= comparableValue.CompareTo(minValue) < 0;
            }
            catch (ArgumentException ex)
            {
                // A limit the converter rejects with ArgumentException is rethrown with a
                // localized message naming which limit was wrong; SendEvent turns this into an
                // error event.
                throw new ArgumentException(string.Format(localizer["msg_invalid_min_alarm_value"], ex.Message));
            }
        }
        if (!string.IsNullOrWhiteSpace(maxLimit))
        {
            try
            {
                var maxValue = dataConverter.ConvertFromString(maxLimit);
                isAlarm |= comparableValue.CompareTo(maxValue) > 0;
            }
            catch (ArgumentException ex)
            {
                throw new ArgumentException(string.Format(localizer["msg_invalid_max_alarm_value"], ex.Message));
            }
        }
        return isAlarm;
    }

    /// <summary>
    /// Returns true only when a non-empty activation value, parsed to the live value's type,
    /// compares equal to it; an empty setting, a null value or a non-comparable value all give
    /// false. Example: Boolean true with setting "True" parses to true and compares equal.
    /// </summary>
    public static bool IsEqualToValue(this Opc.Ua.DataValue dataValue, string value, IStringLocalizer localizer)
    {
        var isEqualToValue = false;
        var dataValueValue = dataValue.WrappedValue.Value;
        if (dataValueValue == null)
            return isEqualToValue;
        var dataConverter = TypeDescriptor.GetConverter(dataValue.WrappedValue.Value.GetType());
        if (!(dataValueValue is IComparable comparableValue))
            return isEqualToValue;

        if (!string.IsNullOrWhiteSpace(value))
        {
            try
            {
                var valueParam = dataConverter.ConvertFromString(value);
                isEqualToValue = (comparableValue.CompareTo(valueParam) == 0);
            }
            catch (ArgumentException ex)
            {
                throw new ArgumentException(string.Format(localizer["msg_invalid_activation_value"], ex.Message));
            }
        }
        return isEqualToValue;
    }

    /// <summary>
    /// Lighter overload without timestamps or status; the root name falls back from display_name to
    /// the name setting to the root's own Name, each step taken only when the previous one is null
    /// or empty.
    /// </summary>
    public static ISettings GetNodeInfo(this RootNode<IOpcUaApi> root, IUnit sourceUnit)
    {
        var info = SettingsExtension.CreateSettings(new Dictionary<string, string>());

        info.Set("node_name", sourceUnit.Name);
        var rootDisplayName = root.Settings.Get<string>("display_name", string.Empty);
        if (string.IsNullOrEmpty(rootDisplayName))
            rootDisplayName = root.Settings.Get<string>("name", string.Empty);
        if(string.IsNullOrEmpty(rootDisplayName))
            rootDisplayName = root.Name;
        info.Set("root_name", rootDisplayName);
        return info;
    }

    public static ISettings GetNodeInfo(RootNode<IOpcUaApi> root, IUnit sourceUnit, object value, DateTime dateTime, DateTime sourceTime)
    {
        var info = SettingsExtension.CreateSettings(new Dictionary<string, string>());

        info.Set("node_name", sourceUnit.Name);
        var rootDisplayName = root.Settings.Get<string>("display_name", string.Empty);
        if (string.IsNullOrEmpty(rootDisplayName))
            rootDisplayName = root.Settings.Get<string>("name", string.Empty);
        if (string.IsNullOrEmpty(rootDisplayName))
            rootDisplayName = root.Name;
        info.Set("root_name", rootDisplayName);
        // module_ts is the local receipt time and source_ts the server time, both converted to UTC
        // with millisecond precision.
        info.Set("module_ts", dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff"));
        info.Set("source_ts", sourceTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff"));
        // status_value is added only for a DataValue: Booleans become "1" or "0", dates UTC text
        // in the same format, and every other type the DataValue's own ToString.
        if (value is Opc.Ua.DataValue dataValue)
        {
            string statusValue;
            switch (dataValue.WrappedValue.TypeInfo.BuiltInType)
            {
                case BuiltInType.Boolean:
                    statusValue = dataValue.GetValue<bool>(false) ? "1" : "0";
                    break;
                case BuiltInType.DateTime:
                    statusValue = dataValue.GetValue(DateTime.MinValue).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff");
                    break;
                default:
                    statusValue = dataValue.ToString();
                    break;
            }
            info.Set("status_value", statusValue);
        }

        return info;
    }
}
