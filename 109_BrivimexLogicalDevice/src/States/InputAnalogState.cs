/*
 * State for an analog input: the inherited flags plus a float reading, compared, hashed and cloned
 * as one value.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class InputAnalogState : LogicalDeviceBaseState, IEquatable<InputAnalogState>, ICloneable
    {
        /// <summary>
        /// JsonRequired makes deserialization fail when "value" is missing or null, rather than
        /// leaving it at 0.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        [JsonRequired]
        public float Value { get; set; }
        
        public override bool Equals(object other)
            => Equals(other as InputAnalogState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(Value);

        /// <summary>
        /// Value uses float ==, so NaN never equals NaN. A state holding NaN is unequal even to its
        /// own clone, though the ReferenceEquals check still makes it equal to itself.
        /// </summary>
        public bool Equals(InputAnalogState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && Value == other.Value;


        public new InputAnalogState Clone()
            => new InputAnalogState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
                   Value = Value,
               };

        object ICloneable.Clone()
            => Clone();
    }
}
