/*
 * State for a reader input: the inherited flags plus a tamper reading, compared, hashed and cloned
 * together.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class InputReaderState : LogicalDeviceBaseState, IEquatable<InputReaderState>, ICloneable
    {
        /// <summary>
        /// The Tamper property is written and read under the JSON name "state", not "tamper". Its
        /// Undefined default is omitted on write and filled in when that name is absent.
        /// </summary>
        [JsonProperty(PropertyName = "state", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(TamperStateType.Undefined)]
        public TamperStateType Tamper { get; set; }


        public override bool Equals(object other)
            => Equals(other as InputReaderState);

        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(Tamper);

        /// <summary>
        /// Null gives false and the same reference gives true before the member-wise comparison
        /// runs. Tamper is compared alongside the three inherited flags.
        /// </summary>
        public bool Equals(InputReaderState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && Tamper == other.Tamper;


        public new InputReaderState Clone()
            => new InputReaderState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
                   Tamper = Tamper,
               };

        object ICloneable.Clone()
            => Clone();
    }
}
