using System;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Collections.Generic;
using Brivimex.LogicalDevice;

namespace Brivimex.AccessPoint.States
{
  /// <summary>
  /// Defines the access point base state
  /// </summary>
  [Name("state")]
  public class AccessPointBaseState : IEquatable<AccessPointBaseState>, ICloneable
  {
    /// <summary>
    /// Gets or sets a value indicating whether the system is connected.
    /// true if connected; otherwise, false
    /// </summary>
    [JsonProperty(PropertyName = "connected")]
    [JsonRequired]
    public bool Connected
    { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this state is enable.
    /// true if enable; otherwise, false
    /// </summary>
    [JsonProperty(PropertyName = "enabled")]
    public bool Enabled
    { get; set; }

    /// <summary>
    /// Gets or sets the absolute lock mode
    /// </summary>
    [JsonProperty(PropertyName = "absolute_block_mode", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType AbsoluteBlockMode
    { get; set; }

    /// <summary>
    /// Gets or sets the relative lock mode
    /// </summary>
    [JsonProperty(PropertyName = "relative_block_mode", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType RelativeBlockMode
    { get; set; }

    /// <summary>
    /// Gets or sets the emergency lock mode
    /// </summary>
    [JsonProperty(PropertyName = "emergency_mode", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType EmergencyMode
    { get; set; }

    /// <summary>
    /// Gets or sets the available commands
    /// </summary>
    [JsonProperty(PropertyName = "available_commands")]
    public HashSet<AccessPointCommandType> AvailableCommands
    { get; set; }
    
    /// <inheritdoc />
    public bool Equals(AccessPointBaseState other)
    {
      // A null argument is never equal; this check runs first so the member comparisons below
      // never read a null other.
      if (other.IsNull()) return false;
      // The same instance is equal to itself without comparing each member.
      if (ReferenceEquals(this, other)) return true;
      // Two states are equal only when the connection flag, the enabled flag, all three block and
      // emergency modes and the available command collections match. The command collections are
      // compared element by element in enumeration order with SequenceEqual, not by set
      // membership.
      return Connected == other.Connected && Enabled == other.Enabled &&
        AbsoluteBlockMode == other.AbsoluteBlockMode && RelativeBlockMode == other.RelativeBlockMode && EmergencyMode == other.EmergencyMode &&
        Enumerator.SequenceEqual(AvailableCommands, other.AvailableCommands);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      // Any object that is not an AccessPointBaseState, including null, is unequal. A derived door
      // or gateway state passed here is compared on the base members only.
      return obj is AccessPointBaseState val && Equals(val);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      // The hash is built from the same members that Equals compares, so equal states produce
      // equal hashes. Adding a member to Equals needs the same member here, or hashed collections
      // will misplace equal states.
      return (int)HashCodeStable.Builder
        .With(Connected).With(Enabled).With(AbsoluteBlockMode).With(RelativeBlockMode).With(EmergencyMode)
        .With(HashCodeStable.GetHashCode(AvailableCommands));
    }

    /// <summary>
    /// Creates a copy of this state
    /// </summary>
    protected virtual object InternalClone()
      => new AccessPointBaseState
      {
        Connected = Connected, Enabled = Enabled,
        AbsoluteBlockMode = AbsoluteBlockMode, RelativeBlockMode = RelativeBlockMode, EmergencyMode = EmergencyMode,
        AvailableCommands = AvailableCommands.IsNotNull() ? new HashSet<AccessPointCommandType>(AvailableCommands) : null,
      };

    /// <inheritdoc />
    public AccessPointBaseState Clone()
      => (AccessPointBaseState)InternalClone();

    /// <inheritdoc />
    object ICloneable.Clone()
      => InternalClone();
  }
}
