/*
 * Immutable value holding a scope internal type and two name collections for a multiple-reference
 * constraint.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace dralaria.primitives.dto.meta;

public readonly record struct MultipleReferenceConstraint
{
    /// <summary>
    /// Lacks SetsRequiredMembers, so callers using it must set all three properties in an
    /// initializer; default(...) leaves them null.
    /// </summary>
    public MultipleReferenceConstraint()
    {
    }

    [SetsRequiredMembers]
    public MultipleReferenceConstraint(string scopeInternalType, IReadOnlyCollection<string> types,
        IReadOnlyCollection<string> internalTypes)
    {
        ScopeInternalType = scopeInternalType;
        Types = types;
        InternalTypes = internalTypes;
    }

    public required string ScopeInternalType { get; init; } = "";
    public required IReadOnlyCollection<string> Types { get; init; } = [];
    public required IReadOnlyCollection<string> InternalTypes { get; init; } = [];
}
