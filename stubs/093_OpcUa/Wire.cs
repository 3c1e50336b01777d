// The stand-in's own line protocol between Opc.Ua.Client.Session and the device stand-in: one JSON object a
// line. A request carries "id" and "op" (hello, browse, read, write, subscribe, unsubscribe, ping), its answer
// the same "id" with "status" (a status code, 0 good) and its result; the server's own messages carry "handle"
// (of a monitored item) with "dv" (a data change) or "message" (an event).
using System.Globalization;
using System.Text.Json.Nodes;

namespace Opc.Ua;

internal static class Wire
{
    internal static Type? ClrType(BuiltInType type) => type switch
    {
        BuiltInType.Boolean => typeof(bool),
        BuiltInType.SByte => typeof(sbyte),
        BuiltInType.Byte => typeof(byte),
        BuiltInType.Int16 => typeof(short),
        BuiltInType.UInt16 => typeof(ushort),
        BuiltInType.Int32 => typeof(int),
        BuiltInType.UInt32 => typeof(uint),
        BuiltInType.Int64 => typeof(long),
        BuiltInType.UInt64 => typeof(ulong),
        BuiltInType.Float => typeof(float),
        BuiltInType.Double => typeof(double),
        BuiltInType.String => typeof(string),
        BuiltInType.DateTime => typeof(DateTime),
        _ => null,
    };

    /// <summary>
    /// A value goes as its type's name and its invariant text, which reads back to the same type.
    /// </summary>
    internal static JsonObject Encode(Variant value) => new()
    {
        ["t"] = value.TypeInfo?.BuiltInType.ToString() ?? nameof(BuiltInType.Null),
        ["v"] = value.Value is null ? null : value.ToString(),
    };

    internal static Variant DecodeVariant(JsonNode? node)
    {
        var type = Enum.Parse<BuiltInType>((string?)node?["t"] ?? nameof(BuiltInType.Null));
        var text = (string?)node?["v"];
        return text is null || type == BuiltInType.Null ? new Variant(null) : Variant.Parse(type, text);
    }

    /// <summary>
    /// Only the value, status code and source timestamp travel; the server timestamp and
    /// picoseconds of a library DataValue are not sent.
    /// </summary>
    internal static JsonObject Encode(DataValue value)
    {
        var json = Encode(value.WrappedValue);
        json["s"] = value.StatusCode.Code;
        json["ts"] = value.SourceTimestamp.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture);
        return json;
    }

    internal static DataValue DecodeDataValue(JsonNode? node) => new(DecodeVariant(node), (uint?)node?["s"] ?? StatusCodes.Good,
        DateTime.Parse((string?)node?["ts"] ?? DateTime.UtcNow.ToString("O"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));

    /// <summary>
    /// Only the attributes named here are encoded; a node's references and write masks, which the
    /// library's node classes carry, are lost on the way.
    /// </summary>
    internal static JsonObject Encode(Node node)
    {
        var json = new JsonObject
        {
            ["id"] = node.NodeId.ToString(),
            ["class"] = node.NodeClass.ToString(),
            ["browseName"] = node.BrowseName.Name,
            ["displayName"] = node.DisplayName.Text,
            ["description"] = node.Description.Text,
        };
        switch (node)
        {
            case ObjectNode o: json["eventNotifier"] = o.EventNotifier; break;
            case VariableNode v:
                json["value"] = Encode(v.Value);
                json["dataType"] = v.DataType.ToString();
                json["valueRank"] = v.ValueRank;
                json["accessLevel"] = v.AccessLevel;
                json["userAccessLevel"] = v.UserAccessLevel;
                json["minimumSamplingInterval"] = v.MinimumSamplingInterval;
                json["historizing"] = v.Historizing;
                break;
            case MethodNode m: json["executable"] = m.Executable; json["userExecutable"] = m.UserExecutable; break;
            case ViewNode w: json["eventNotifier"] = w.EventNotifier; json["containsNoLoops"] = w.ContainsNoLoops; break;
            case ObjectTypeNode t: json["isAbstract"] = t.IsAbstract; break;
            case VariableTypeNode t: json["isAbstract"] = t.IsAbstract; break;
            case DataTypeNode t: json["isAbstract"] = t.IsAbstract; break;
            case ReferenceTypeNode r:
                json["isAbstract"] = r.IsAbstract;
                json["symmetric"] = r.Symmetric;
                json["inverseName"] = r.InverseName.Text;
                break;
        }
        return json;
    }

    internal static Node DecodeNode(JsonNode json)
    {
        var nodeClass = Enum.Parse<NodeClass>((string)json["class"]!);
        Node node = nodeClass switch
        {
            NodeClass.Object => new ObjectNode { EventNotifier = (byte?)json["eventNotifier"] ?? 0 },
            NodeClass.Variable => new VariableNode
            {
                Value = DecodeVariant(json["value"]),
                DataType = new ExpandedNodeId((string)json["dataType"]!),
                ValueRank = (int?)json["valueRank"] ?? ValueRanks.Scalar,
                AccessLevel = (byte?)json["accessLevel"] ?? 0,
                UserAccessLevel = (byte?)json["userAccessLevel"] ?? 0,
                MinimumSamplingInterval = (double?)json["minimumSamplingInterval"] ?? 0,
                Historizing = (bool?)json["historizing"] ?? false,
            },
            NodeClass.Method => new MethodNode { Executable = (bool?)json["executable"] ?? false, UserExecutable = (bool?)json["userExecutable"] ?? false },
            NodeClass.View => new ViewNode { EventNotifier = (byte?)json["eventNotifier"] ?? 0, ContainsNoLoops = (bool?)json["containsNoLoops"] ?? false },
            NodeClass.ObjectType => new ObjectTypeNode { IsAbstract = (bool?)json["isAbstract"] ?? false },
            NodeClass.VariableType => new VariableTypeNode { IsAbstract = (bool?)json["isAbstract"] ?? false },
            NodeClass.DataType => new DataTypeNode { IsAbstract = (bool?)json["isAbstract"] ?? false },
            NodeClass.ReferenceType => new ReferenceTypeNode
            {
                IsAbstract = (bool?)json["isAbstract"] ?? false,
                Symmetric = (bool?)json["symmetric"] ?? false,
                InverseName = new LocalizedText((string?)json["inverseName"]),
            },
            _ => new Node(),
        };
        node.NodeId = new ExpandedNodeId((string)json["id"]!);
        node.NodeClass = nodeClass;
        node.BrowseName = new QualifiedName((string?)json["browseName"] ?? string.Empty);
        node.DisplayName = new LocalizedText((string?)json["displayName"]);
        node.Description = new LocalizedText((string?)json["description"]);
        return node;
    }
}
