/*
 * State for a buzzer output that carries only the inherited connected, enabled and orphaned flags,
 * with equality, hashing and cloning over those three.
 */
using System;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class OutputBuzzerState : LogicalDeviceBaseState, IEquatable<OutputBuzzerState>, ICloneable
    {
        public override bool Equals(object other)
            => Equals(other as OutputBuzzerState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned);

        public bool Equals(OutputBuzzerState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned;


        /// <summary>
        /// Copies the three flags into a new object. The explicit ICloneable.Clone below returns
        /// the same typed copy as an object.
        /// </summary>
        public new OutputBuzzerState Clone()
            => new OutputBuzzerState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
               };

        object ICloneable.Clone()
            => Clone();
    }
}
