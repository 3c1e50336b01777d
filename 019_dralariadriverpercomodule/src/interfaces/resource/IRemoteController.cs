/*
 * Describes an IUnit with the verification settings of IExternalDevice: wait time, VerifyRandom,
 * and violation and pass flags for visitors and staff. It has VerifyVisitorStart but no
 * VerifyNoResponse.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IRemoteController : IUnit
{
	public int WaitVerifyTime { get; }
	public byte VerifyRandom { get; }
	public bool IsVerifyTimeViolationVisitor { get; }
	public bool IsVerifyPlaceViolationVisitor { get; }
	public bool IsVerifyTimeViolationStaff { get; }
	public bool IsVerifyPlaceViolationStaff { get; }
	public bool IsVerifyPassVisitor { get; }
	public bool IsVerifyPassStaff { get; }
	public string VerifyVisitorStart { get; }
}
