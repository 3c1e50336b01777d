/*
 * State for an LED output: the inherited flags plus a required color, compared, hashed and cloned
 * as one value.
 */
using System;
using Newtonsoft.Json;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class OutputLedState : LogicalDeviceBaseState, IEquatable<OutputLedState>, ICloneable
    {
        /// <summary>
        /// JsonRequired makes deserialization fail if "color" is missing or null, so every
        /// deserialized LED state carries an explicit color.
        /// </summary>
        [JsonProperty(PropertyName = "color")]
        [JsonRequired]
        public OutputLedColorType Color { get; set; }

        
        public override bool Equals(object other)
            => Equals(other as OutputLedState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(Color);

        /// <summary>
        /// Color joins the three inherited flags in both this comparison and GetHashCode, keeping
        /// equal states on equal hashes.
        /// </summary>
        public bool Equals(OutputLedState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && Color == other.Color;


        public new OutputLedState Clone()
            => new OutputLedState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
                   Color = Color,
               };

        object ICloneable.Clone()
            => Clone();
    }
}
