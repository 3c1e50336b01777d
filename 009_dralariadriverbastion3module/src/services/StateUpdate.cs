/*
 * Carries one refresh result: whether any state changed, the unit's states, and the events raised.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.bastion3.module.services;

public record struct StateUpdate(bool Changed, IStates States, IReadOnlyCollection<IEvent> Events);
