/*
 * Untyped base for nodes, exposing only a string Uid.
 */
namespace dralaria.primitives.poco.interfaces.nodes;

public interface INode
{
    public string Uid { get; }
}
