/*
 * Describes a zone at a byte address with alarm and use flags, a train mask byte, and the
 * IAccessPoint returned by GetExec.
 */
using dralaria.driver.perco.module.consts;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IZone
{
	public byte Address { get;  }
	public bool SilenAlarm { get; }
	public bool IsUse { get; }
	public bool SecondUse { get; }
	public byte GetTrainMask();
	public IAccessPoint GetExec();
}
