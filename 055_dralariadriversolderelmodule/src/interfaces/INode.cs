namespace dralaria.driver.solderel.module.interfaces;

using dralaria.driver.solderel.module.api.models;

/// <summary>
/// Status tree node holding a type, a header, state names, a settings map and children; all
/// properties are init-only.
/// </summary>
public interface INode
{
    string InternalType { get; init; }
    Header Head { get; init; }
    string[] States { get; init; }
    IDictionary<string, object> Settings { get; init; }
    IEnumerable<INode> Children { get; init; }
}
