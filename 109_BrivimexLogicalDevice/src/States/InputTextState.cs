/*
 * State for a text input that carries only the inherited connected, enabled and orphaned flags,
 * with equality, hashing and cloning over those three.
 */
using System;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class InputTextState : LogicalDeviceBaseState, IEquatable<InputTextState>, ICloneable
    {
        public override bool Equals(object other)
            => Equals(other as InputTextState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned);

        /// <summary>
        /// Instances that are equal here also get equal hashes, since GetHashCode feeds in the same
        /// three flags.
        /// </summary>
        public bool Equals(InputTextState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned;


        public new InputTextState Clone()
            => new InputTextState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
               };

        object ICloneable.Clone()
            => Clone();

    }
}
