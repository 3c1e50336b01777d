/*
 * Declares, per byte address, whether indication is needed and the open, control, closed and guard
 * masks. The control mask is an int; the other three are ushort.
 */
namespace dralaria.driver.perco.module.interfaces.resource;

public interface IIndicationMask
{
	public byte Address { get; }
	public bool NeedIndication { get; }
	public ushort MaskOpenMode { get; }
	public int MaskControlMode { get; }
	public ushort MaskClosedMode { get; }
	public ushort MaskGuardMode { get; }
}
