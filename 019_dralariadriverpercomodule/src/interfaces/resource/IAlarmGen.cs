/*
 * Declares the byte settings of an alarm generator at a byte address, one byte for each listed
 * event kind, from NotInList through HeldDoor.
 */
namespace dralaria.driver.perco.module.interfaces.resource;

public interface IAlarmGen
{
    public byte Address { get; }
	public byte NotInList { get; }
	public byte Blocked { get; }
	public byte InStopList { get; }
	public byte Expired { get; }
	public byte TimeViolation { get; }
	public byte PlaceViolation { get; }
	public byte AccessViolation { get; }
	public byte CommViolation { get; }
	public byte AlarmClosed { get; }
	public byte AlarmControl { get; }
	public byte TamperOn { get; }
	public byte HeldDoor { get; }
}
