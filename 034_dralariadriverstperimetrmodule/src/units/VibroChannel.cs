/*
 * Defines an intrusion alarm channel unit whose internal type string names a segment channel
 * rather than the class.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.st_perimetr.module.units;

class VibroChannel : BaseDevice
{
	public VibroChannel( string uid, string name, ISettings settings ) : base( uid, "ST_PERIMETR_SEGMENT_CHANNEL", name, UnitType.INTRUSION_ALARM_CHANNEL, settings ) { }
}
