/*
 * Immutable value with minimum, maximum and default of any type, each held as object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization.Metadata;

namespace dralaria.primitives.dto.meta;

public readonly record struct RangeConstraint
{
    public RangeConstraint()
    {
    }

    [SetsRequiredMembers]
    public RangeConstraint(object min, object max, object @default)
    {
        Min = min;
        Max = max;
        Default = @default;
    }

    /// <summary>
    /// Initializers give fresh plain objects, not numbers; callers must still set all three.
    /// </summary>
    public required object Min { get; init; } = new();
    public required object Max { get; init; } = new();
    public required object Default { get; init; } = new();
}
