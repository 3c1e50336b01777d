/*
 * Describes a tree of named, typed nodes, each with settings and child nodes.
 */
namespace dralaria.driver.opc.da.module.api.models;

/// <summary>
/// Children nests further Node values, so a tree can be any depth.
/// </summary>
public readonly record struct Node(string Name, string Type, IDictionary<string, object> Settings, IEnumerable<Node> Children);
