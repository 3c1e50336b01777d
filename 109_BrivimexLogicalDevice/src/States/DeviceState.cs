/*
 * Device-level state that adds power and tamper readings to the inherited flags. Equality, hashing
 * and Clone all cover the same five members, so two states compare equal exactly when every flag
 * and reading matches. When read from JSON, Power and Tamper fall back to Undefined if they are
 * absent.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.States
{
    [Name("state")]
    public class DeviceState : LogicalDeviceBaseState, IEquatable<DeviceState>, ICloneable
    {
        /// <summary>
        /// The Undefined default is omitted when writing JSON and filled in when the property is
        /// absent on read.
        /// </summary>
        [JsonProperty(PropertyName = "power", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(PowerStateType.Undefined)]
        public PowerStateType Power { get; set; }

        /// <summary>
        /// Handled like Power: Undefined is not written and is filled in on read, so a missing
        /// "tamper" and an explicit Undefined give equal states.
        /// </summary>
        [JsonProperty(PropertyName = "tamper", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(TamperStateType.Undefined)]
        public TamperStateType Tamper { get; set; }


        public override bool Equals(object other)
            => Equals(other as DeviceState);

        /// <summary>
        /// Hashes exactly the fields that Equals compares. Adding a field to one needs the same
        /// change in the other and in Clone.
        /// </summary>
        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                                  .With(Connected)
                                  .With(Enabled)
                                  .With(Orphaned)
                                  .With(Power)
                                  .With(Tamper);

        public bool Equals(DeviceState other)
            => other.IsNull() ? false
            : ReferenceEquals(this, other) ? true
            : Connected == other.Connected
           && Enabled == other.Enabled
           && Orphaned == other.Orphaned
           && Power == other.Power
           && Tamper == other.Tamper;


        public new DeviceState Clone()
            => new DeviceState()
               {
                   Connected = Connected,
                   Enabled = Enabled,
                   Orphaned = Orphaned,
                   Power = Power,
                   Tamper = Tamper,
               };
        
        object ICloneable.Clone()
            => Clone();
    }
}
