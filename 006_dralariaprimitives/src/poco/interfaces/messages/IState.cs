/*
 * Read-only state of a unit: its names, state text, active flag, occurrence time and alarm level.
 */
using System;

namespace dralaria.primitives.poco.interfaces.messages;

public interface IState : IIxrarenModel
{
    public string Uid { get; }
    public string InternalType { get; }
    public string UnitName { get; }
    public string State { get; }
    public string FriendlyName { get; }
    public bool IsActive { get; }
    public string Description { get; }
    public DateTime WasOccurred { get; }

    public AlarmLevel Level { get; }
}
