/*
 * Holds the state of a turnstile access point: the turnstile's own state and the lock state for
 * each of its two directions, on top of the base state's connection, enable, block, emergency and
 * available-command fields. It is serialized to JSON under snake_case names, and a property still
 * at its Undefined default is left out. Equality, hashing and cloning all go through the same nine
 * fields, so a field added here must be added to Equals, GetHashCode and InternalClone together.
 * Clone delegates to InternalClone and casts its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice;


namespace Brivimex.AccessPoint.States
{
    /// <summary>
    /// Состояние турникета
    /// </summary>
    [Name("state")]
    public class AccessPointTurnstileState : AccessPointBaseState, IEquatable<AccessPointTurnstileState>, ICloneable
    {
        /// <summary>
        /// Состояние турникета
        /// </summary>
        [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(TurnstileStateType.Undefined)]
        public TurnstileStateType State { get; set; }

        /// <summary>
        /// Состояние электрозамка 0-го направления
        /// </summary>
        [JsonProperty(PropertyName = "lock_state_direction_0", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(LogicalStateType.Undefined)]
        public LogicalStateType LockStateDirection0 { get; set; }

        /// <summary>
        /// Состояние электрозамка 1-го направления
        /// </summary>
        [JsonProperty(PropertyName = "lock_state_direction_1", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(LogicalStateType.Undefined)]
        public LogicalStateType LockStateDirection1 { get; set; }


        /// <summary>
        /// Compares the base fields and the turnstile fields one by one and returns false as soon
        /// as IsNull reports the argument as null.
        /// </summary>
        public bool Equals(AccessPointTurnstileState other)
        {
            if (other.IsNull())
                return false;

            // The same instance is equal without walking the fields.
            if (ReferenceEquals(this, other))
                return true;

            // AvailableCommands is compared with SequenceEqual, so two sets holding the same
            // commands in a different enumeration order count as unequal.
            return Connected == other.Connected &&
                   Enabled == other.Enabled &&
                   AbsoluteBlockMode == other.AbsoluteBlockMode &&
                   RelativeBlockMode == other.RelativeBlockMode &&
                   EmergencyMode == other.EmergencyMode &&
                   Enumerator.SequenceEqual(AvailableCommands, other.AvailableCommands) &&
                   State == other.State &&
                   LockStateDirection0 == other.LockStateDirection0 &&
                   LockStateDirection1 == other.LockStateDirection1;
        }

        public override bool Equals(object obj)
        {
            // A turnstile state gets the full field comparison, any other base state goes to the
            // base comparison, and every other object is unequal.
            return obj is AccessPointTurnstileState other ? Equals(other) : obj is AccessPointBaseState baseState ? base.Equals(baseState) : false;
        }

        public override int GetHashCode()
        {
            // Combines the nine fields that Equals compares, in the same order. AvailableCommands
            // is first folded to a single value by HashCodeStable, and the builder's result is
            // cast to int.
            return (int)HashCodeStable.Builder
                .With(Connected)
                .With(Enabled)
                .With(AbsoluteBlockMode)
                .With(RelativeBlockMode)
                .With(EmergencyMode)
                .With(HashCodeStable.GetHashCode(AvailableCommands))
                .With(State)
                .With(LockStateDirection0)
                .With(LockStateDirection1);
        }

        protected override object InternalClone()
        {
            // AvailableCommands is copied into a new HashSet, so changing the clone's commands
            // leaves the source untouched; a null set stays null.
            return new AccessPointTurnstileState
            {
                Connected = Connected,
                Enabled = Enabled,
                AbsoluteBlockMode = AbsoluteBlockMode,
                RelativeBlockMode = RelativeBlockMode,
                EmergencyMode = EmergencyMode,
                AvailableCommands = AvailableCommands.IsNotNull() ? new HashSet<AccessPointCommandType>(AvailableCommands) : null,
                State = State,
                LockStateDirection0 = LockStateDirection0,
                LockStateDirection1 = LockStateDirection1,
            };
        }

        public new AccessPointTurnstileState Clone()
        {
            // Hides the base Clone to return the typed object, converting InternalClone's result
            // with As.
            return InternalClone().As<AccessPointTurnstileState>();
        }
    }
}
