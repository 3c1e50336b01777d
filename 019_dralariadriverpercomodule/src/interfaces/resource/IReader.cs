/*
 * Describes a reader unit at a byte address. It holds anti-pass and time-control bytes, a rule
 * number, input and output masks with their timing, in and out regions, and direction. It also
 * holds place and time control strings for each mode and its verification settings.
 */
using System;
using dralaria.boilerplate.data.model;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

/// <summary>
/// Equality is defined against the AccessPoint data model, not against another IReader.
/// </summary>
public interface IReader : IUnit, IEquatable<AccessPoint>
{
	public byte Address { get; }
	public byte BanControl { get; }
	public byte ApbControl { get; }
	public byte ApbOpen { get; }
	public byte ApbProtection { get; }
	public byte TimeControlControl { get; }
	public byte TimeControlOpen { get; }
	public byte TimeControlProtectrion { get; }
	public byte RuleNum { get; }
	public byte MaskInput { get; }
	public byte ActOutput { get; }
	public byte NormOutput { get; }
	public byte ActOutputVisitor { get; }
	public byte ActOutputUser { get; }
	/// <summary>
	/// Each Time and TimeChar byte pairs with one of the five mask or output bytes above, in the
	/// same order.
	/// </summary>
	public byte TimeMaskInput { get; }
	public byte TimeActOutput { get; }
	public byte TimeNormOutput { get; }
	public byte TimeActOutputVisitor { get; }
	public byte TimeActOutputUser { get; }
	public byte TimeCharMaskInput { get; }
	public byte TimeCharActOutput { get; }
	public byte TimeCharNormOutput { get; }
	public byte TimeCharActOutputVisitor { get; }
	public byte TimeCharActOutputUser { get; }
	public byte VerifyType { get; }
	public ushort RegionIn { get; }
	public ushort RegionOut { get; }
	public byte Direction { get; }
	/// <summary>
	/// Place and time control strings come in pairs: visitors in control mode, then staff in
	/// control, guard and open modes.
	/// </summary>
	public string PlaceControlVisitorInControlMode { get; }
	public string TimeControlVisitorInControlMode { get; }
	public string PlaceControlStaffInControlMode { get; }
	public string TimeControlStaffInControlMode { get; }
	public string PlaceControlStaffInGuardMode { get; }
	public string TimeControlStaffInGuardMode { get; }
	public string PlaceControlStaffInOpenMode { get; }
	public string TimeControlStaffInOpenMode { get; }
	public bool IsVerify { get; }
	public int VerifyTimeout { get; }
	public byte VerifyAcm { get; }
	public byte VerifyUserType { get; }
	public byte VerifyRequest { get; }
	public byte VerifyViolation { get; }

}
