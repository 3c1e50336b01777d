/*
 * Immutable records for a configuration tree: Config nests child Configs, ConfigIn pairs one with
 * a parent unit, and ConfigOut pairs a parent with a child.
 */
namespace dralaria.driver.opc.da.module.api.models;

using dralaria.primitives.poco.interfaces;

public readonly record struct Config(string Name, string InternalType, IDictionary<string, object> Settings, IReadOnlyCollection<Config> Children);

public readonly record struct ConfigIn(IUnit Parent, Config Config);

public readonly record struct ConfigOut(IUnit Parent, IUnit Child);
