/*
 * Defines the controller-level unit, the only unit here reported with the Controller unit type.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.st_perimetr.module.units;

class Pui_32 : BaseDevice
{
	public Pui_32( string uid, string name, ISettings settings ) : base( uid, "ST_PERIMETR_PUI_32", name, UnitType.Controller, settings )
	{
	}
}
