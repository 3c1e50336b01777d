/*
 * Value-style state carrying only the inherited connected, enabled and orphaned flags. Two
 * instances are equal when those three match, the hash is built from the same three, and Clone
 * copies them into a new instance.
 */
using System;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class AccessVerificationState : LogicalDeviceBaseState, IEquatable<AccessVerificationState>, ICloneable
    {
        public override bool Equals(object other)
            => Equals(other as AccessVerificationState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned);

        /// <summary>
        /// A null argument gives false and the same reference gives true. Otherwise Enabled is
        /// compared as a nullable, so null equals only null and never false.
        /// </summary>
        public bool Equals(AccessVerificationState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned;


        public new AccessVerificationState Clone()
            => new AccessVerificationState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned
               };

        object ICloneable.Clone()
            => Clone();
    }
}
