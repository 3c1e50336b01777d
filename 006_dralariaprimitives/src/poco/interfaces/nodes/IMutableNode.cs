/*
 * Node that can add children, optionally under a uid, and remove them by uid.
 */
namespace dralaria.primitives.poco.interfaces.nodes;

public interface IMutableNode<TNode> : INode<TNode> where TNode : class, INode<TNode>
{
    public bool AddChild(string uid, TNode child);
    public bool AddChild(TNode child);
    public bool RemoveChild(string uid);
}
