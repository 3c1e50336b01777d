using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.interfaces;

/// <summary>
/// A device unit: device commands address it by its supervisor identifier.
/// </summary>
public interface IDevice : IUnit
{
}
