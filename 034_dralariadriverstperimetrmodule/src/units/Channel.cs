/*
 * Defines the channel unit, reported as an intrusion alarm channel with its own fixed internal
 * type string.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.st_perimetr.module.units;

class Channel : BaseDevice
{
	public Channel( string uid, string name, ISettings settings ) : base( uid, "ST_PERIMETR_CHANNEL", name, UnitType.INTRUSION_ALARM_CHANNEL, settings ) { }
}
