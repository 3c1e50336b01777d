using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Pairs the polled states with the event that produced them; Changed flags whether they differ.
/// </summary>
public readonly record struct StateUpdate(bool Changed, IStates States, IEvent Event);
