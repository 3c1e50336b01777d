/*
 * Declares internal byte-backed enums for alarm flags, device modes, delay levels and format
 * modes, plus an int-backed zone bitmask with one bit per zone.
 */
#pragma warning disable CS1591

namespace dralaria.driver.forteza.module.api.devices;

#region Enums

/// <summary>
/// Each member is a single bit, so flags combine: Alarm | Tamper is 9.
/// </summary>
[Flags]
internal enum DoubleAlarms : byte
{
	None       = 0b0000_0000,
	Alarm      = ( byte )1,
	AlarmRB    = ( byte )2,
	AlarmIR    = ( byte )4,
	Tamper     = ( byte )8,
	LowPower   = ( byte )16
}

internal enum FortezaMode : byte
{
	Undefined = 0,
	Duty      = 1,
	Adjust    = 2,
	Threshold = 4
}

internal enum Delay : byte
{
	Low  = 0,
	Mid  = 1,
	High = 2
}

internal enum FormatMode : byte
{
	Duty = ( byte )0,
	AdjustIR = ( byte )1,
	AdjustRB = ( byte )2,
	Threshold = ( byte )3
}

/// <summary>
///     Типы состояний
/// </summary>
internal enum ZoneAlarms
{
	/// <summary>
	/// One bit per zone, so Zone1 | Zone3 is 5.
	/// </summary>
	None  = 0,
	Zone1 = 1 << 0,
	Zone2 = 1 << 1,
	Zone3 = 1 << 2,
	Zone4 = 1 << 3
}
#endregion
