/*
 * Typed lookups by uid or predicate; out T lets an INode of a derived type stand in for its base.
 */
using System;
using System.Collections.Generic;

namespace dralaria.primitives.poco.interfaces.nodes;

public interface INode<out T> : INode where T : class, INode
{
    public T? GetNode(Predicate<T> predicate);
    public T? GetNode(string uid);

    public T? GetChild(string uid);
    public IEnumerable<T> GetNodes();
    public IEnumerable<T> GetNodes(Predicate<T> predicate);
    public IEnumerable<T> GetChildren();
}
