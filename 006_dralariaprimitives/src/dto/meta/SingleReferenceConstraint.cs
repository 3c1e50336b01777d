/*
 * Immutable value with the same three members as MultipleReferenceConstraint, kept as a separate
 * type.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace dralaria.primitives.dto.meta;

public readonly record struct SingleReferenceConstraint
{
    /// <summary>
    /// Callers of this constructor must set every required property in an initializer; default(...)
    /// leaves them null.
    /// </summary>
    public SingleReferenceConstraint()
    {
    }

    [SetsRequiredMembers]
    public SingleReferenceConstraint(string scopeInternalType,
        IReadOnlyCollection<string> types, IReadOnlyCollection<string> internalTypes)
    {
        ScopeInternalType = scopeInternalType;
        Types = types;
        InternalTypes = internalTypes;
    }

    public required string ScopeInternalType { get; init; } = "";
    public required IReadOnlyCollection<string> Types { get; init; } = [];
    public required IReadOnlyCollection<string> InternalTypes { get; init; } = [];
}
