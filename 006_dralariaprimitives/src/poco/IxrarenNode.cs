using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using System.Collections.Concurrent;

namespace dralaria.primitives.poco;

/// <summary>
/// Class-node of tree of abstract iot-object like unit.<br/>
/// Default class-node implementation.
/// </summary>
public abstract class IxrarenNode<T> : IMutableNode<T>
    where T : class, INode<T>
{
    /// <summary>
    /// Id of node.<br/> 
    /// </summary>
    public string Uid { get; protected set; } = "";

    /// <summary>
    /// Keyed by uid. With the uid overload of AddChild, a child's key can differ from its own Uid.
    /// </summary>
    protected IDictionary<string, T> Children { get; } = new ConcurrentDictionary<string, T>();

    /// <summary>
    /// Property, that returns children.
    /// </summary>
    public IEnumerable<T> GetChildren() => Children.Values;

    /// <summary>
    /// Method, that adds child to the node, so it creates hierarch between one node to another.
    /// </summary>
    /// <param name="uid">Id of child</param>
    /// <param name="child">Child</param>
    public bool AddChild(string uid, T child)
    {
        // A duplicate uid throws CoreException instead of returning false, so a successful call
        // always returns true.
        if (Children.ContainsKey(uid)) throw new CoreException($"Already has had child {uid}, {child}", CoreError.Cancer);
        Children[uid] = child;
        return true;
    }

    /// <summary>
    /// Keys the child by its own Uid, so it can later be found by that Uid both here and through
    /// recursion.
    /// </summary>
    public bool AddChild(T child)
    {
        if (Children.ContainsKey(child.Uid)) throw new CoreException($"Already has had child {child.Uid}, {child}", CoreError.Cancer);
        Children[child.Uid] = child;
        return true;
    }

    /// <summary>
    /// Method, that tries to find node in hierarchy, which node contains this node by applying delegate-callback to node. If node exists in hierarch and delegate return true, so method returns the node.<br/>
    /// This implementation is recursive;<br/>
    /// The algorithm: <br/>
    /// Get first node and apply delegate. If it returns true, return the node, else activate this method for all children of the node. If they also return false, activate this method for all children of children and so on.
    /// At the end all nodes will be checked.
    /// </summary>
    /// <param name="predicate">Delegate-callback for applying to nodes in hierarchy</param>
    /// <returns>Node in hierarchy by delegate definition.</returns>
    public T? GetNode(Predicate<T> predicate)
    {
        // Depth-first and pre-order: the node tests itself before its children, and the first
        // match wins. A node that is not itself a T is skipped, but its children are still
        // searched.
        if (this is T t && predicate(t)) return t;
        foreach (var child in GetChildren())
        {
            var node = child.GetNode(predicate);
            if (node != null) return node;
        }

        return null;
    }

    /// <summary>
    /// Method to get node from hierarchy by Uid.
    /// This implementation is recursive. 
    /// Get first node and compare it's uid to getting uid. If they are equals, return the node,
    /// else activate this method for all children of the node. If they also doesn't equals to requested, activate this method for all children of children, and so on.
    /// At the end all nodes will be checked.
    /// </summary>
    /// <param name="objId">Id of needed node</param>
    /// <returns>Node by Uid</returns>
    public T GetNode(string objId)
    {
        // The node's own Uid is compared first. The direct child keys are checked next, so a child
        // stored under a key that differs from its Uid is found by that key at this level.
        if (Uid == objId && this is T t) return t;
        if (Children.ContainsKey(objId)) return Children[objId];
        if (Children.Count > 0)
        {
            foreach (var child in GetChildren())
            {
                var node = child.GetNode(objId);
                if (node != null) return node;
            }
        }

        // Returns null when nothing matches, even though the signature is non-nullable, so callers
        // must check for null.
        return null!;
    }

    /// <summary>
    /// Method to get child from node by Uid.
    /// </summary>
    /// <param name="uid">Id of needed child</param>
    /// <returns>Node (actually, it's unit) by Uid</returns>
    public T GetChild(string uid) => Children.TryGetValue(uid, out var t) ? t : null!;

    /// <summary>
    /// Method to get all nodes from hierarchy.
    /// This implementation is recursive. 
    /// Get first node and activate this method for all children of the node. If they return got all children of children, and so on.
    /// At the end all nodes will be gotten.
    /// </summary>
    /// <returns>All nodes of hierarchy.</returns>
    public IEnumerable<T> GetNodes()
    {
        // Lazy pre-order walk that yields this node first. Nodes are produced only as the caller
        // enumerates.
        if (this is T t)
            yield return t;
        foreach (var child in GetChildren())
        {
            foreach (var node in child.GetNodes())
                yield return node;
        }
    }

    /// <summary>
    /// The same as <see cref="GetNode(System.Predicate{T})"/>, but it applies delegate-callback to all nodes in hierarchy, instead of "break cycle".
    /// </summary>
    /// <param name="predicate">Delegate-callback for applying to nodes in hierarchy</param>
    /// <returns>Nodes in hierarch by delegate definition.</returns>
    public IEnumerable<T> GetNodes(Predicate<T> predicate)
    {
        // Yields nothing when this node is not a T. The predicate runs lazily, once per node,
        // while the caller enumerates.
        if (this is T t)
            foreach (var obj in t.GetNodes())
                if (predicate(obj)) yield return obj;
    }

    /// <summary>
    /// Remove child from node.
    /// </summary>
    /// <param name="uid">Uid of unit</param>
    public bool RemoveChild(string uid)
    {
        // A missing uid throws CoreException instead of returning false.
        if (!Children.ContainsKey(uid)) throw new CoreException($"Unit hasn't had child {uid}", CoreError.Cancer);
        return Children.Remove(uid);
    }
}
