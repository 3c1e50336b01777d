/*
 * Holds one status snapshot of a controller as a JSON-mapped value struct. It carries relay
 * expander connection, guard mode and fast load mode alongside address, connection, power, battery
 * and the emergency and block modes. Equality compares all ten properties and the hash covers
 * nine, and the == and != operators route through the same Equals.
 */
using Newtonsoft.Json;
using Brivimex.LogicalDevice;
using System.Net;

namespace Brivimex.Driver.NC8K.States;

public struct ControllerState : IEquatable<ControllerState>
{
	[JsonProperty(PropertyName = "address")]
	public IPAddress Address
	{
		get;
		set;
	}

	/// <summary>
	/// JsonRequired makes deserialization fail when the "connected" key is absent; the other keys
	/// may be missing and stay null.
	/// </summary>
	[JsonProperty(PropertyName = "connected")]
	[JsonRequired]
	public Boolean IsConnected
	{
		get;
		set;
	}

	/// <summary>
	/// Nullable bool, so null, true and false are three distinct values for Equals.
	/// </summary>
	[JsonProperty(PropertyName = "relay_expander_connected")]
	public Boolean? RelayExpanderConnected
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "power")]
	public PowerStateType? Power
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "battery")]
	public BatteryStateType? Battery
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "emergency_mode")]
	public LogicalStateType? EmergencyMode
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "absolute_block_mode")]
	public LogicalStateType? AbsoluteBlockMode
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "relative_block_mode")]
	public LogicalStateType? RelativeBlockMode
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "guard_mode")]
	public LogicalStateType? GuardMode
	{
		get;
		set;
	}

	[JsonProperty(PropertyName = "fast_load_mode")]
	public LogicalStateType? FastLoadMode
	{
		get;
		set;
	}

	/// <summary>
	/// Object.Equals treats two null addresses as equal and otherwise compares IPAddress by value.
	/// The nullable members use lifted ==, where null equals only null.
	/// </summary>
	public Boolean Equals(ControllerState other)
	{
		return Object.Equals(this.Address, other.Address) &&
			(this.IsConnected == other.IsConnected) &&
			(this.RelayExpanderConnected == other.RelayExpanderConnected) &&
			(this.Power == other.Power) &&
			(this.Battery == other.Battery) &&
			(this.EmergencyMode == other.EmergencyMode) &&
			(this.AbsoluteBlockMode == other.AbsoluteBlockMode) &&
			(this.RelativeBlockMode == other.RelativeBlockMode) &&
			(this.GuardMode == other.GuardMode) &&
			(this.FastLoadMode == other.FastLoadMode);
	}

	/// <summary>
	/// A boxed ControllerState from another driver's namespace is a different type, so this returns
	/// false.
	/// </summary>
	public override Boolean Equals(Object? obj)
	{
		return obj is ControllerState c && this.Equals(c);
	}

	/// <summary>
	/// RelayExpanderConnected is left out of the hash: two states differing only there hash alike,
	/// yet Equals returns false.
	/// </summary>
	public override Int32 GetHashCode()
	{
		// Hashes only members that Equals compares, so equal states always share a hash.
		return (this.Address, this.IsConnected, this.Power, this.Battery, this.EmergencyMode, this.AbsoluteBlockMode, this.RelativeBlockMode, this.GuardMode, this.FastLoadMode).GetHashCodeStable();
	}

	/// <summary>
	/// Both operators defer to Equals, so they always agree with it.
	/// </summary>
	public static Boolean operator ==(ControllerState lhs, ControllerState rhs)
	{
		return lhs.Equals(rhs);
	}

	public static Boolean operator !=(ControllerState lhs, ControllerState rhs)
	{
		return !lhs.Equals(rhs);
	}
}
