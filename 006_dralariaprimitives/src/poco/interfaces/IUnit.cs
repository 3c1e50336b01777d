/*
 * A unit is a mutable tree node of other units, with settings, a type, an active flag and its
 * current states; only Name can be set.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using System;

namespace dralaria.primitives.poco.interfaces;

public interface IUnit : IIxrarenModel, IMutableNode<IUnit>, IEquatable<IUnit>
{
    public string InternalType { get; }

    public string Name { get; set; }

    public ISettings Settings { get; }

    public UnitType Type { get; }

    public bool IsActive { get; }

    public IStates ListCurrentStates { get; }
}
