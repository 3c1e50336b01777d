using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.opc.da.module.api.models;

/// <summary>
/// Equality compares Changed, then States and Event through their own Equals implementations.
/// </summary>
public readonly record struct StateUpdate(bool Changed, IStates States, IEvent Event);

/// <summary>
///   Represents a Unit event based on the match.
/// </summary>
/// <param name="Predicate">
///   Predicate that defines the conditions for a unit to fire the event.
/// </param>
/// <param name="EventType">Kind of event that will be fired.</param>
/// <param name="Data">Optional payload send alonge original unit data.</param>
public record struct UnitEvent(Predicate<IUnit> Predicate, string EventType, object Data = null);
