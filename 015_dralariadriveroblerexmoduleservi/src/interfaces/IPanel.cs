using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.interfaces;

/// <summary>
/// A panel unit: panel-wide commands address it by its network address and its own address.
/// </summary>
public interface IPanel : IUnit
{
}
