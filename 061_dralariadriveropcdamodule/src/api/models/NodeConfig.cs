/*
 * Pairs two IUnit values as one parent-to-child link.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.api.models;

/// <summary>
/// Record equality compares both Parent and Child.
/// </summary>
public readonly record struct NodeConfig(IUnit Parent, IUnit Child);
