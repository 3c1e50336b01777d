/*
 * Positional record pairing a state name with a unit name.
 */
namespace dralaria.driver.diss.module.models;

public record InternalState(string Name, string Unit);
