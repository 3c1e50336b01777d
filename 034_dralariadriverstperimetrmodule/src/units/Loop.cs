/*
 * Defines the loop unit, reported as an intrusion alarm channel but with its own internal type.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.st_perimetr.module.units;

class Loop : BaseDevice
{
	public Loop( string uid, string name, ISettings settings ) : base( uid, "ST_PERIMETR_LOOP", name, UnitType.INTRUSION_ALARM_CHANNEL, settings ) { }
}
