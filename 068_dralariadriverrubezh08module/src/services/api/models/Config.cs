/*
 * Describes a configuration node by its name, internal type and settings map, with child nodes of
 * the same type forming a tree.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    #pragma warning disable CA1711

    /// <summary>
    /// The Children parameter is shadowed by an init property, so passing null gives an empty
    /// collection, not null.
    /// </summary>
    public readonly record struct Config(string Name, string InternalType,
        IDictionary<string, object> Settings, IReadOnlyCollection<Config>? Children = null)
    {
        /// <summary>A configuration read without children has none.</summary>
        public IReadOnlyCollection<Config> Children { get; init; } = Children ?? [];
    }
}
