/*
 * Holds an entity's access levels, inherited levels and identifiers plus an inherited flag, each
 * fixed after construction through an init-only property. Each backing field starts as an empty
 * array or false, so any property left unset reads as empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model;

public record AccessData
{
    private readonly IReadOnlyCollection<Level> _levels = Array.Empty<Level>();
    private readonly IReadOnlyCollection<Level> _inheritLevels = Array.Empty<Level>();
    private readonly IReadOnlyCollection<IIdentifier> _identifiers = Array.Empty<IIdentifier>();
    /// <summary>
    /// Neither constructor takes this flag, so it can only become true through an object
    /// initializer.
    /// </summary>
    private readonly bool _isInherited = false;

    public IReadOnlyCollection<Level> Levels
    {
        get => _levels;
        init => _levels = value;
    }

    public IReadOnlyCollection<Level> InheritLevels
    {
        get => _inheritLevels;
        init => _inheritLevels = value;
    }

    public IReadOnlyCollection<IIdentifier> Identifiers
    {
        get => _identifiers;
        init => _identifiers = value;
    }

    public bool IsInherited
    {
        get => _isInherited;
        init => _isInherited = value;
    }

    public AccessData() { }

    /// <summary>
    /// Chains to the three-argument constructor and passes no inherited levels.
    /// </summary>
    public AccessData(
        IReadOnlyCollection<Level> levels,
        IReadOnlyCollection<IIdentifier> identifiers) : this(levels, Array.Empty<Level>(), identifiers)
    { }

    public AccessData(
        IReadOnlyCollection<Level> levels,
        IReadOnlyCollection<Level> inheritLevels,
        IReadOnlyCollection<IIdentifier> identifiers)
    {
        Levels = levels;
        InheritLevels = inheritLevels;
        Identifiers = identifiers;
    }
}
