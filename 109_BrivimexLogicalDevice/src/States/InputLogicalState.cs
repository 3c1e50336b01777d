/*
 * State for a logical input: the inherited flags plus a LogicalStateType value serialized as
 * "state". Equals, GetHashCode and Clone cover all four members, so the hash stays consistent with
 * equality.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class InputLogicalState : LogicalDeviceBaseState, IEquatable<InputLogicalState>, ICloneable
    {
        /// <summary>
        /// The Undefined default is skipped on write and filled in when "state" is missing on read.
        /// </summary>
        [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(LogicalStateType.Undefined)]
        public LogicalStateType State { get; set; }

        
        public override bool Equals(object other)
            => Equals(other as InputLogicalState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(State);

        /// <summary>
        /// Equals(object) passes the result of an as cast, so an argument of another type arrives
        /// here as null and gives false. Enabled values of null and false are treated as different.
        /// </summary>
        public bool Equals(InputLogicalState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && State == other.State;


        /// <summary>
        /// Builds a fresh instance with the same four values, so changing the copy leaves the
        /// original as it was.
        /// </summary>
        public new InputLogicalState Clone()
            => new InputLogicalState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
                   State = State,
               };

        object ICloneable.Clone()
            => Clone();

    }
}
