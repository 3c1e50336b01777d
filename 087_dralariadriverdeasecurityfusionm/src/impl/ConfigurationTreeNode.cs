/*
 * Immutable record for one node of a configuration tree, where each node may hold settings and
 * child nodes.
 */
namespace dralaria.driver.dea_security_fusion.module.impl;

public record ConfigurationTreeNode
(
    string? Type,
    string? Name,
    int DeviceNumber,
    Dictionary<string, object>? Settings = null,
    List<ConfigurationTreeNode>? Children = null
    )
{
    /// <summary>
    /// Redeclaring the positional properties lets these initializers turn null arguments into empty
    /// strings, an empty dictionary or an empty list; a later init or `with` can still assign null.
    /// </summary>
    public string? Type { get; init; } = Type ?? string.Empty;
    public string? Name { get; init; } = Name ?? string.Empty;
    public int DeviceNumber { get; init; } = DeviceNumber;
    public Dictionary<string, object>? Settings { get; init; } = Settings ?? new Dictionary<string, object>();
    public List<ConfigurationTreeNode>? Children { get; init; } = Children ?? [];
}
