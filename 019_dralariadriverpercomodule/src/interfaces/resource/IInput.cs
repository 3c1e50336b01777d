/*
 * Declares the byte settings of one input at a byte address: type, normal state, alarm resets,
 * direction and AddrExec. It also holds masks, time types and times for the external input and for
 * the active and normal outputs.
 */
namespace dralaria.driver.perco.module.interfaces.resource;

public interface IInput
{
	public byte Address { get; }
	public byte TypeInput { get; }
	public byte NormalState { get; }
	public byte AcsAlarmReset { get; }
	public byte FaAlarmReset { get; }
	public byte Direction { get; }
	public byte AddrExec { get; }
	public byte MaskExtInput { get; }
	public byte MaskActOutput { get; }
	public byte MaskNormOutput { get; }
	public byte TypeTimeExtInput { get; }
	public byte TypeTimeActOutput { get; }
	public byte TypeTimeNormOutput { get; }
	public byte TimeMaskExtInput { get; }
	public byte TimeMaskActOutput { get; }
	public byte TimeNormOutput { get; }
}
