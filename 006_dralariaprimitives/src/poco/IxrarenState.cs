/*
 * Immutable positional record holding a state snapshot with its active flag, alarm level and
 * occurrence time; equality compares every field.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.primitives.poco;

readonly record struct IxrarenState(
    string Uid,
    string InternalType,
    string UnitName,
    string State,
    string FriendlyName,
    string Description,
    DateTime WasOccurred,
    bool IsActive,
    Guid ModelUID,
    AlarmLevel Level) : IState;
