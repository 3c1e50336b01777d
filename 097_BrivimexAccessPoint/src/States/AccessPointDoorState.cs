/*
 * Holds the state reported for a door access point: the base connection, enable, block, emergency
 * and command fields, plus a door state, a lock state and a guard mode. Each added field is
 * written to JSON under its snake_case name. It is left out when it equals its declared default,
 * and it takes that default when missing on read. Equals and GetHashCode cover the same nine
 * fields. The InternalClone override makes both Clone methods return a door state with its own
 * copy of the command set.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using Brivimex.LogicalDevice;

namespace Brivimex.AccessPoint.States
{
  /// <summary>
  /// Defines the access point state
  /// </summary>
  [Name("state")]
  public class AccessPointDoorState : AccessPointBaseState, System.IEquatable<AccessPointDoorState>
  {
    /// <summary>
    /// Gets or sets the access point state
    /// </summary>
    [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(DoorStateType.Undefined)]
    public DoorStateType State
    { get; set; }

    /// <summary>
    /// Gets or sets the lock state
    /// </summary>
    [JsonProperty(PropertyName = "lock_state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(default(LogicalStateType))]
    public LogicalStateType LockState
    { get; set; }

    /// <summary>
    /// Gets or sets the guard mode
    /// </summary>
    [JsonProperty(PropertyName = "guard_mode", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [DefaultValue(GuardModeType.Undefined)]
    public GuardModeType GuardMode
    { get; set; }

    #region IEquatable

    /// <inheritdoc />
    public bool Equals(AccessPointDoorState other)
    {
      // A null other is never equal, and this check runs before any field of other is read.
      if (other.IsNull()) return false;
      if (ReferenceEquals(this, other)) return true;
      // The first six comparisons repeat the base Equals field by field, including the command set
      // through Enumerator.SequenceEqual. The last three add the door-only fields.
      return Connected == other.Connected && Enabled == other.Enabled &&
        AbsoluteBlockMode == other.AbsoluteBlockMode && RelativeBlockMode == other.RelativeBlockMode && EmergencyMode == other.EmergencyMode &&
        Enumerator.SequenceEqual(AvailableCommands, other.AvailableCommands) && 
        State == other.State && LockState == other.LockState && GuardMode == other.GuardMode;
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
      => (obj is AccessPointDoorState other) ? Equals(other) : (obj is AccessPointBaseState plain) ? base.Equals(plain) : false;

    /// <inheritdoc />
    public override int GetHashCode()
    {
      // Mixes the fields in the same order Equals checks them. A field added to Equals must be
      // added here too, or two equal door states could hash differently.
      return (int)HashCodeStable.Builder
        .With(Connected).With(Enabled).With(AbsoluteBlockMode).With(RelativeBlockMode).With(EmergencyMode)
        .With(HashCodeStable.GetHashCode(AvailableCommands))
        .With(State).With(LockState).With(GuardMode);
    }

    /// <inheritdoc />
    protected override object InternalClone()
      => new AccessPointDoorState
      {
        Connected = Connected, Enabled = Enabled,
        AbsoluteBlockMode = AbsoluteBlockMode, RelativeBlockMode = RelativeBlockMode, EmergencyMode = EmergencyMode,
        AvailableCommands = AvailableCommands.IsNotNull() ? new System.Collections.Generic.HashSet<AccessPointCommandType>(AvailableCommands) : null,
        State = State, LockState = LockState, GuardMode = GuardMode
      };

    /// <inheritdoc />
    public new AccessPointDoorState Clone()
      => (AccessPointDoorState)InternalClone();

    #endregion IEquatable
  }
}
