using System.Collections.Generic;
using dralaria.driver.aurora.module.domain.infrastructure;

namespace dralaria.driver.aurora.module.domain;

/// <summary>
/// Represents an Aurora tree node. Contains a value with an arbitrary type
/// and a list of child nodes with a defined value.
/// </summary>
public abstract class AuroraNode : IAuroraNode
{
   public object Value { get; init; }
   public IReadOnlyList<IAuroraNode> ChildNodes => _childNodes;
   protected AuroraNode(object nodeValue) => Value = nodeValue;

   internal static IAuroraNode<T> Create<T>(T nodeValue) => new AuroraNode<T>(nodeValue);

   /// <summary>
   /// Children are only added, never removed, so ChildNodes grows in creation order and each node
   /// owns its subtree.
   /// </summary>
   public IAuroraNode<T> CreateChild<T>(T nodeValue)
   {
      var childNode = new AuroraNode<T>(nodeValue);
      _childNodes.Add(childNode);
      return childNode;
   }

   private readonly List<IAuroraNode> _childNodes = new();
}

/// <summary>
/// Implements an Aurora tree node.
/// </summary>
/// <typeparam name="T">Type of the node's value.</typeparam>
internal class AuroraNode<T> : AuroraNode, IAuroraNode<T>
{
   public AuroraNode(T nodeValue) : base(nodeValue) { }

   /// <summary>
   /// Hides the untyped base Value; the cast succeeds because the only constructor stores a T,
   /// though a null boxed value type would fail here.
   /// </summary>
   public new T Value => (T)base.Value;
}
