/*
 * Pairs a TCO identifier with its decoded short state.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct TcoState(TcoId TcoId, TcoShortState State);
