using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.adapter.abstractions;

/// <summary>
/// A copy of a state whose activity and level a state machine may change before it is stored.
/// </summary>
public record StateRecord(string Uid, string InternalType, string UnitName, string State, string FriendlyName,
    bool IsActive, string Description, DateTime WasOccurred, Guid ModelUID, AlarmLevel Level) : IState
{
    public StateRecord(IState state) : this(state.Uid, state.InternalType, state.UnitName, state.State,
        state.FriendlyName, state.IsActive, state.Description, state.WasOccurred, state.ModelUID, state.Level) { }
}
