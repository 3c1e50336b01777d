/*
 * State for a logical output: the inherited flags plus a LogicalStateType value serialized as
 * "state". Equals, GetHashCode and Clone all cover these four members, so two instances with
 * matching values are interchangeable in hashed collections.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class OutputLogicalState : LogicalDeviceBaseState, IEquatable<OutputLogicalState>, ICloneable
    {
        /// <summary>
        /// The Undefined default is skipped on write and filled in when "state" is missing on read.
        /// </summary>
        [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(LogicalStateType.Undefined)]
        public LogicalStateType State { get; set; }


        public override bool Equals(object other)
            => Equals(other as OutputLogicalState);

        /// <summary>
        /// Hashes exactly the fields that Equals compares. Adding a member to one needs the same
        /// change in the other and in Clone.
        /// </summary>
        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(State);

        public bool Equals(OutputLogicalState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && State == other.State;


        /// <summary>
        /// Builds a fresh instance with the same four values, so changing the copy does not affect
        /// the original.
        /// </summary>
        public new OutputLogicalState Clone()
            => new OutputLogicalState()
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
