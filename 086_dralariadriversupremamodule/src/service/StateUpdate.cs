/*
 * Result of a full state refresh: the changed flag, the unit's current states and the events
 * raised.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.suprema.module.service;

public record struct StateUpdate(bool Changed, IStates States, IReadOnlyCollection<IEvent> Events);
