/*
 * Describes an IUnit whose verification uses a wait time, a VerifyRandom byte, and flags for time
 * violations, place violations and passes, each split between visitors and staff. Two string
 * settings complete it.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IExternalDevice : IUnit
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
	public string VerifyNoResponse { get; }
}
