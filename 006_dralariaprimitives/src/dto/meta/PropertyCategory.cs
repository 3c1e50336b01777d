/*
 * Immutable value pairing a category name with a collapse flag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization.Metadata;

namespace dralaria.primitives.dto.meta;

public readonly record struct PropertyCategory
{
    public PropertyCategory()
    {
    }

    /// <summary>
    /// Marked SetsRequiredMembers so both values can be passed here without an object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public PropertyCategory(string name, bool collapse)
    {
        Name = name;
        Collapse = collapse;
    }

    public required string Name { get; init; } = "";
    public required bool Collapse { get; init; } = false;
}
