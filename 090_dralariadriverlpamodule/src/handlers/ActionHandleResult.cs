/*
 * The outcome of one handled action: an event message plus states, often null.
 */
namespace dralaria.driver.lpa.module.handlers;

using dralaria.primitives.poco.interfaces;

public record ActionHandleResult (IMessage Message, dralaria.primitives.poco.interfaces.messages.IStates States);
