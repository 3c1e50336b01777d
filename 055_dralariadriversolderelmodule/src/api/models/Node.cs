/*
 * Tree node implementing INode: a type string, a Header, state names, a settings map and child
 * nodes, so nodes nest into a recursive configuration tree.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.solderel.module.interfaces;

namespace dralaria.driver.solderel.module.api.models;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Local")]
internal class Node : INode
{
    public string InternalType { get; init; }
    public Header Head { get; init; }
    public string[] States { get; init; }
    /// <summary>
    /// Without an explicit value in the initializer, Settings and Children start empty rather than
    /// null.
    /// </summary>
    public IDictionary<string, dynamic> Settings { get; init; } = new Dictionary<string, dynamic>();
    public IEnumerable<INode> Children { get; init; } = Enumerable.Empty<INode>();
}
