using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.st_perimetr.module.units;

/// <summary>
/// Shared base for all controller units, so they are all handled as IxrarenUnit instances.
/// </summary>
abstract class BaseDevice : IxrarenUnit
{
	protected BaseDevice( string uid, string internalType, string name, UnitType unitType, ISettings settings ) :
		base( uid, internalType, name, unitType, settings )
	{
	}
}
