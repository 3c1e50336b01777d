/*
 * Holds the state reported for a gateway access point with two directions, on top of the base
 * connection, enable, block, emergency and command fields. It adds an overall gateway state and,
 * for direction 0 and for direction 1, a door state and a lock state. The added fields serialize
 * under snake_case JSON names, are skipped when equal to their declared defaults and take those
 * defaults when absent. Equals, GetHashCode and InternalClone all cover the same eleven fields,
 * and the clone gets its own copy of the command set.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using Brivimex.LogicalDevice;

namespace Brivimex.AccessPoint.States
{
  /// <summary>
  /// Defines the access point gateway state
  /// </summary>
  [Name("state")]
  public class AccessPointGatewayState : AccessPointBaseState, System.IEquatable<AccessPointGatewayState>, System.ICloneable
  {
    /// <summary>
    /// Gets or sets the access point gateway state
    /// </summary>
    [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(GatewayStateType.Undefined)]
    public GatewayStateType State
    { get; set; }

    /// <summary>
    /// Gets or sets the access point gateway direction 0 door state
    /// </summary>
    [JsonProperty(PropertyName = "state_direction_0", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(DoorStateType.Undefined)]
    public DoorStateType StateDirection0
    { get; set; }

    /// <summary>
    /// Gets or sets the lock state
    /// </summary>
    [JsonProperty(PropertyName = "lock_state_direction_0", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType LockStateDirection0
    { get; set; }

    /// <summary>
    /// Gets or sets the access point gateway direction 1 door state
    /// </summary>
    [JsonProperty(PropertyName = "state_direction_1", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(DoorStateType.Undefined)]
    public DoorStateType StateDirection1
    { get; set; }

    /// <summary>
    /// Gets or sets the lock state
    /// </summary>
    [JsonProperty(PropertyName = "lock_state_direction_1", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType LockStateDirection1
    { get; set; }

    #region IEquatable

    /// <inheritdoc />
    public bool Equals(AccessPointGatewayState other)
    {
      // A null other is never equal, and this check runs before any field of other is read.
      if (other.IsNull()) return false;
      // The same instance returns true at once, without walking the command set.
      if (ReferenceEquals(this, other)) return true;
      // Base fields come first, in the order the base Equals uses, then the gateway state and the
      // two per-direction pairs. Direction 0 and direction 1 are compared separately, so a gateway
      // open on direction 0 and one open on direction 1 are unequal even if everything else
      // matches.
      return Connected == other.Connected && Enabled == other.Enabled &&
        AbsoluteBlockMode == other.AbsoluteBlockMode && RelativeBlockMode == other.RelativeBlockMode && EmergencyMode == other.EmergencyMode &&
        Enumerator.SequenceEqual(AvailableCommands, other.AvailableCommands) && 
        State == other.State &&
        StateDirection0 == other.StateDirection0 && LockStateDirection0 == other.LockStateDirection0 &&
        StateDirection1 == other.StateDirection1 && LockStateDirection1 == other.LockStateDirection1;
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
      => (obj is AccessPointGatewayState other) ? Equals(other) : (obj is AccessPointBaseState plain) ? base.Equals(plain) : false;

    /// <inheritdoc />
    public override int GetHashCode()
    {
      // Mixes the same eleven fields in the same order as Equals, with direction 0 before
      // direction 1. Any field added to Equals must be added here as well, so that equal gateway
      // states keep equal hashes.
      return (int)HashCodeStable.Builder
        .With(Connected).With(Enabled).With(AbsoluteBlockMode).With(RelativeBlockMode).With(EmergencyMode)
        .With(HashCodeStable.GetHashCode(AvailableCommands))
        .With(State).With(StateDirection0).With(LockStateDirection0).With(StateDirection1).With(LockStateDirection1);
    }

    /// <inheritdoc />
    protected override object InternalClone()
      => new AccessPointGatewayState
      {
        Connected = Connected, Enabled = Enabled,
        AbsoluteBlockMode = AbsoluteBlockMode, RelativeBlockMode = RelativeBlockMode, EmergencyMode = EmergencyMode,
        AvailableCommands = AvailableCommands.IsNotNull() ? new System.Collections.Generic.HashSet<AccessPointCommandType>(AvailableCommands) : null,
        State = State, StateDirection0 = StateDirection0, LockStateDirection0 = LockStateDirection0, StateDirection1 = StateDirection1, LockStateDirection1 = LockStateDirection1
      };

    /// <inheritdoc />
    public new AccessPointGatewayState Clone()
      => (AccessPointGatewayState)InternalClone();

    #endregion IEquatable
  }
}
