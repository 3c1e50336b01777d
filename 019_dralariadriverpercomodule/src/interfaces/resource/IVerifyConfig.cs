/*
 * Declares verification settings per byte address: IsVerify is a byte, and the mask is an int.
 */
namespace dralaria.driver.perco.module.interfaces.resource;

public interface IVerifyConfig
{
	public byte Address { get; }
	public byte IsVerify { get; }
	public int VerifyMask { get; }
	public byte VerifyTime { get; }
	public byte VerifyType { get; }
}
