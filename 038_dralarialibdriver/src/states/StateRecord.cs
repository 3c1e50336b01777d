/*
 * A value-type record implementing IState, with value equality over all ten positional fields.
 */
using dralaria.primitives.poco.interfaces.messages;
using System;

namespace dralaria.lib.driver.states;

internal record struct StateRecord(
    string Uid,
    string InternalType,
    string FriendlyName,
    bool IsActive,
    Guid ModelUID,
    string State,
    string? Description,
    DateTime WasOccurred,
    string UnitName,
    AlarmLevel Level) : IState;
