using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Binds a configuration tree to the unit it should be created under.
/// </summary>
public readonly record struct ConfigIn(IUnit Parent, Config Config);
