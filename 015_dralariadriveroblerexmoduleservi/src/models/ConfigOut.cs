/*
 * Immutable value record that pairs a parent IUnit with a child IUnit.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.services.api.models;

public readonly record struct ConfigOut(IUnit Parent, IUnit Child);
