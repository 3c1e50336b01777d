using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Brivimex.Service.Hive.Node.States
{
    /// <summary>   State of the node service. </summary>
    [Name("state")]
    public class NodeState : IEquatable<NodeState>, ICloneable
    {
        /// <summary>   Get or set whether the service is connected. </summary>
        [JsonRequired]
        [JsonProperty(PropertyName = "connected")]
        public bool Connected { get; set; }

        /// <summary>   Get or set whether the service is enabled. </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        #region IEquatable<NodeState> Implementation

        /// <summary>   Query if 'other' is equal. </summary>
        /// <param name="other">    The other. </param>
        /// <returns>   True if equal, false if not. </returns>
        public bool Equals(NodeState other)
        {
            // When IsNull reports other as null, the result is false rather than a member access
            // on a null reference. This also keeps the object overload false for null.
            if (other.IsNull()) return false;
            // Returning early on the same instance skips the field comparison. The result is the
            // same either way.
            if (ReferenceEquals(this, other)) return true;

            // Equality uses exactly the two fields that GetHashCode and Clone use. A new property
            // must be added to all three, or equal states could hash differently or clones could
            // compare unequal.
            return Connected == other.Connected &&
                   Enabled == other.Enabled;
        }

        #endregion

        #region Overrides

        /// <summary>   Determines whether the specified object is equal to the current object. </summary>
        /// <param name="obj">  The object to compare with the current object. </param>
        /// <returns>   True if the specified object  is equal to the current object; otherwise, false. </returns>
        public override bool Equals(object obj)
            => (obj is NodeState state) && Equals(state);

        /// <summary>   Gets the hash code as unchecked hash code. </summary>
        /// <returns>   The unchecked hash code. </returns>
        [ExcludeFromCodeCoverage]
        public override int GetHashCode()
            => HashCodeStable.Builder
                    .With(Connected)
                    .With(Enabled);

        #endregion

        #region ICloneable Implementation

        /// <summary>   Creates a deep copy of the current instance. </summary>
        /// <returns>   Deep copy of the current instance. </returns>
        /// <seealso cref="M:ICloneable.Clone()"/>

        public NodeState Clone()
            => new NodeState
               {
                   Connected = Connected,
                   Enabled   = Enabled
               };

        /// <summary>   Creates a deep copy of the current instance. </summary>
        /// <returns>   Deep copy of the current instance. </returns>
        /// <seealso cref="M:ICloneable.Clone()"/>
        /// <inheritdoc cref="ICloneable.Clone()"/>
        object ICloneable.Clone()
            => Clone();

        #endregion
    }
}
