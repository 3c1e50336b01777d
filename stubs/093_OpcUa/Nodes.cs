// Stand-in for the OPC UA client library's node classes (see Opc.Ua.csproj).
namespace Opc.Ua;

public interface INode
{
    ExpandedNodeId NodeId { get; }

    NodeClass NodeClass { get; }

    LocalizedText DisplayName { get; }
}

/// <summary>
/// Unlike the library's Node, this stub keeps its NodeId as an ExpandedNodeId rather than a NodeId,
/// and it has no References collection.
/// </summary>
public class Node : INode
{
    public ExpandedNodeId NodeId { get; set; } = new(0);

    public NodeClass NodeClass { get; set; }

    public QualifiedName BrowseName { get; set; } = new(string.Empty);

    public LocalizedText DisplayName { get; set; } = new(null);

    public LocalizedText Description { get; set; } = new(null);
}

public class ObjectNode : Node
{
    public byte EventNotifier { get; set; }
}

public class VariableNode : Node
{
    public Variant Value { get; set; }

    public ExpandedNodeId DataType { get; set; } = new(0);

    public int ValueRank { get; set; } = ValueRanks.Scalar;

    public byte AccessLevel { get; set; }

    public byte UserAccessLevel { get; set; }

    public double MinimumSamplingInterval { get; set; }

    public bool Historizing { get; set; }
}

public class MethodNode : Node
{
    public bool Executable { get; set; }

    public bool UserExecutable { get; set; }
}

public class ViewNode : Node
{
    public byte EventNotifier { get; set; }

    public bool ContainsNoLoops { get; set; }
}

public class ObjectTypeNode : Node
{
    public bool IsAbstract { get; set; }
}

public class VariableTypeNode : Node
{
    public bool IsAbstract { get; set; }
}

public class DataTypeNode : Node
{
    public bool IsAbstract { get; set; }
}

public class ReferenceTypeNode : Node
{
    public bool IsAbstract { get; set; }

    public bool Symmetric { get; set; }

    public LocalizedText InverseName { get; set; } = new(null);
}
