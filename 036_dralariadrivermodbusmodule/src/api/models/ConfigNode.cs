/*
 * Pairs a parent unit with one child unit created beneath it.
 */
using dralaria.primitives.poco.interfaces;


namespace dralaria.driver.modbus.module.api.models;

public readonly record struct ConfigNode(IUnit Parent, IUnit Child)
{
}
