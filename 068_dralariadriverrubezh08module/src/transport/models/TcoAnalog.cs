/*
 * Pairs a TCO identifier with its decoded analog reading.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct TcoAnalog(TcoId TcoId, TcoAnalogValue Value);
