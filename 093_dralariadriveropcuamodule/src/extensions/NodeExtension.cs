/*
 * Maps nodes browsed from an OPC UA server onto the driver's model. GetIxrarenType picks an
 * internal type string from the node class, splitting variables into numeric and non-numeric by
 * the built-in type of their current value; these are the internal types that event and state
 * handling branch on. GetSettings flattens the node's attributes into a dictionary of strings
 * keyed with param_ names. Flag bytes and value ranks are rendered as readable names by private
 * helpers, and IsSupportSubscribeToEvents tests one notifier bit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Opc.Ua;

namespace dralaria.driver.opc.ua.module.extensions;

internal static class NodeExtension
{
    internal static string GetIxrarenType(this INode node)
    {
        // A variable whose value has no type info counts as non-numeric, so it becomes
        // AX_OPC_UA_VARIABLE.
        return node.NodeClass switch
        {
            NodeClass.Object => "AX_OPC_UA_OBJECT",
            NodeClass.Variable => isNumericNode(node) ? "AX_OPC_UA_NUMERIC_VARIABLE" : "AX_OPC_UA_VARIABLE",
            NodeClass.Method => "AX_OPC_UA_METHOD",
            NodeClass.View => "AX_OPC_UA_VIEW",
            NodeClass.ObjectType => "AX_OPC_UA_OBJECT_TYPE",
            NodeClass.VariableType => "AX_OPC_UA_VARIABLE_TYPE",
            NodeClass.ReferenceType => "AX_OPC_UA_REFERENCE_TYPE",
            NodeClass.DataType => "AX_OPC_UA_DATA_TYPE",
            _ => "AX_OPC_UA_UNSPECIFIED"
        };
    }

    /// <summary>
    /// Common attributes come from the Node base class, then class-specific ones by the node's
    /// concrete type; keys from the two steps never overlap, which matters because Dictionary.Add
    /// throws on a duplicate key. Every value stored is a string despite the object type.
    /// </summary>
    internal static Dictionary<string, object> GetSettings(this INode iNode)
    {
        var settings = new Dictionary<string, object>();

        if (iNode is Node node)
        {
            settings.Add("param_node_id", node.NodeId.ToString());
            settings.Add("param_node_class", node.NodeClass.ToString());
            settings.Add("param_browse_name", node.BrowseName.Name);
            settings.Add("param_display_name", localizedTextToString(node.DisplayName));
            settings.Add("param_description", localizedTextToString(node.Description));
        }

        switch (iNode)
        {
            case ObjectNode objectNode:
                settings.Add("param_event_notifier", eventNotifierToString(objectNode.EventNotifier));
                break;

            case VariableNode variableNode:
                // param_value is the value's text, blanked by getVariableValue when it contains
                // angle brackets.
                settings.Add("param_value", variableNode.getVariableValue());
                settings.Add("param_data_type", variableNode.DataType.ToString());
                settings.Add("param_value_rank", valueRankToString(variableNode.ValueRank));
                settings.Add("param_access_level", accessLevelToString(variableNode.AccessLevel));
                settings.Add("param_user_access_level", accessLevelToString(variableNode.UserAccessLevel));
                settings.Add("param_min_sampling_interval", variableNode.MinimumSamplingInterval.ToString());
                settings.Add("param_historizing", variableNode.Historizing.ToString());
                break;

            case MethodNode methodNode:
                settings.Add("param_executable", methodNode.Executable.ToString());
                settings.Add("param_user_executable", methodNode.UserExecutable.ToString());
                break;

            case ViewNode viewNode:
                settings.Add("param_event_notifier", eventNotifierToString(viewNode.EventNotifier));
                settings.Add("param_contains_no_loop", viewNode.ContainsNoLoops.ToString());
                break;

            case ObjectTypeNode objectTypeNode:
                settings.Add("param_is_abstract", objectTypeNode.IsAbstract.ToString());
                break;

            case VariableTypeNode variable:
                settings.Add("param_is_abstract", variable.IsAbstract.ToString());
                break;

            case ReferenceTypeNode referenceTypeNode:
                settings.Add("param_is_abstract", referenceTypeNode.IsAbstract.ToString());
                settings.Add("param_symmetric", referenceTypeNode.Symmetric.ToString());
                settings.Add("param_inverse_name", localizedTextToString(referenceTypeNode.InverseName));
                break;

            case DataTypeNode dataTypeNode:
                settings.Add("param_is_abstract", dataTypeNode.IsAbstract.ToString());
                break;
        }

        return settings;
    }

    internal static bool IsSupportSubscribeToEvents(this ObjectNode objectNode)
    {
        // True when the SubscribeToEvents bit is set, whatever other bits are present.
        return (objectNode.EventNotifier & EventNotifiers.SubscribeToEvents) > 0;
    }

    private static string localizedTextToString(LocalizedText? localizedText)
    {
        return localizedText?.Text ?? string.Empty;
    }

    /// <summary>
    /// Known ranks print their constant names, e.g. -1 becomes Scalar; any other rank, such as 3,
    /// prints as the number "3".
    /// </summary>
    private static string valueRankToString(int valueRank)
    {
        return valueRank switch
        {
            ValueRanks.ScalarOrOneDimension => nameof(ValueRanks.ScalarOrOneDimension),
            ValueRanks.Any => nameof(ValueRanks.Any),
            ValueRanks.Scalar => nameof(ValueRanks.Scalar),
            ValueRanks.OneOrMoreDimensions => nameof(ValueRanks.OneOrMoreDimensions),
            ValueRanks.OneDimension => nameof(ValueRanks.OneDimension),
            ValueRanks.TwoDimensions => nameof(ValueRanks.TwoDimensions),
            _ => valueRank.ToString()
        };
    }

    /// <summary>
    /// Zero prints as None; otherwise each known bit adds its name in a fixed order, comma
    /// separated. Example: 3 sets CurrentRead and CurrentWrite and prints "CurrentRead,
    /// CurrentWrite". A non-zero byte with only bits outside these seven yields an empty string
    /// rather than None.
    /// </summary>
    private static string accessLevelToString(byte accessLevel)
    {
        if (accessLevel == 0)
            return "None";

        var sb = new StringBuilder();
        if ((accessLevel & AccessLevels.CurrentRead) > 0)
        {
            sb.Append(nameof(AccessLevels.CurrentRead));
        }
        if ((accessLevel & AccessLevels.CurrentWrite) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.CurrentWrite));
        }
        if ((accessLevel & AccessLevels.HistoryRead) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.HistoryRead));
        }
        if ((accessLevel & AccessLevels.HistoryWrite) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.HistoryWrite));
        }
        if ((accessLevel & AccessLevels.SemanticChange) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.SemanticChange));
        }
        if ((accessLevel & AccessLevels.StatusWrite) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.StatusWrite));
        }
        if ((accessLevel & AccessLevels.TimestampWrite) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(AccessLevels.TimestampWrite));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Same scheme for three notifier bits; e.g. 1 prints SubscribeToEvents, and unlisted bits
    /// alone give an empty string.
    /// </summary>
    private static string eventNotifierToString(byte eventNotifier)
    {
        if (eventNotifier == 0)
            return "None";

        var sb = new StringBuilder();
        if ((eventNotifier & EventNotifiers.SubscribeToEvents) > 0)
        {
            sb.Append(nameof(EventNotifiers.SubscribeToEvents));
        }
        if ((eventNotifier & EventNotifiers.HistoryRead) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(EventNotifiers.HistoryRead));
        }
        if ((eventNotifier & EventNotifiers.HistoryWrite) > 0)
        {
            if (sb.Length > 0)
                sb.Append(", ");
            sb.Append(nameof(EventNotifiers.HistoryWrite));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Only variable nodes can be numeric; the check reads the built-in type recorded on the node's
    /// current value, so a node browsed without a typed value is treated as non-numeric.
    /// </summary>
    private static bool isNumericNode(this INode node)
    {
        if (node is not VariableNode variableNode)
            return false;

        if (variableNode?.Value.TypeInfo == null)
            return false;

        return variableNode.Value.TypeInfo.BuiltInType.isNumericType();
    }

    /// <summary>
    /// Integers of every width, Float, Double and the abstract Number, Integer and UInteger types
    /// count as numeric; Boolean, String, DateTime and all others do not.
    /// </summary>
    internal static bool isNumericType(this BuiltInType type)
    {
        switch (type)
        {
            case BuiltInType.SByte:
            case BuiltInType.Byte:
            case BuiltInType.Int16:
            case BuiltInType.UInt16:
            case BuiltInType.Int32:
            case BuiltInType.UInt32:
            case BuiltInType.Int64:
            case BuiltInType.UInt64:
            case BuiltInType.Float:
            case BuiltInType.Double:
            case BuiltInType.Number:
            case BuiltInType.Integer:
            case BuiltInType.UInteger:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Any value text containing '&lt;' or '&gt;' is replaced by an empty string; otherwise the
    /// text is returned, with null also mapped to empty.
    /// </summary>
    private static string getVariableValue(this VariableNode variable)
    {
        string value = variable.Value.ToString();
        if (value is not null && (value.IndexOfAny(new char[] { '<', '>' }) >= 0))
            return string.Empty;

        return value ?? string.Empty;
    }
}
