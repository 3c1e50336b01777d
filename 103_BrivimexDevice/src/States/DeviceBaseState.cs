using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.LogicalDevice;

namespace Brivimex.Device.States
{
    /// <summary>
    /// Device base state.
    /// </summary>
    [Name("state")]
    public class DeviceBaseState : IEquatable<DeviceBaseState>, ICloneable
    {
        #region Properties

        /// <summary>
        /// Whether the device is connected.
        /// </summary>
        [JsonProperty(PropertyName = "connected")]
        [JsonRequired]
        public bool Connected { get; set; }

        /// <summary>
        /// Whether the device is enabled.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Power state.
        /// </summary>
        [JsonProperty(PropertyName = "power", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(default(PowerStateType))]
        public PowerStateType Power { get; set; }

        /// <summary>
        /// Tamper state.
        /// </summary>
        [JsonProperty(PropertyName = "tamper", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(default(TamperStateType))]
        public TamperStateType Tamper { get; set; }

        #endregion

        #region Equality

        /// <summary>
        /// Compares this state with another one.
        /// </summary>
        /// <param name="other">The other state.</param>
        public bool Equals(DeviceBaseState other)
        {
            // A null argument is never equal to an existing instance, so the check must come
            // before any member access on other.
            if (other.IsNull())
                return false;
            // The same instance is equal to itself without comparing fields.
            if (ReferenceEquals(this, other))
                return true;
            // All four fields take part here, and GetHashCode hashes exactly the same four, so
            // equal states always share a hash code. A field added to one must be added to the
            // other and to InternalClone, or equality, hashing and copies drift apart.
            return Connected == other.Connected
                && Enabled == other.Enabled
                && Power == other.Power
                && Tamper == other.Tamper;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
            => obj is DeviceBaseState state && Equals(state);

        /// <inheritdoc/>
        public override int GetHashCode()
            => (int)HashCodeStable.Builder
                .With(Connected)
                .With(Enabled)
                .With(Power)
                .With(Tamper);

        #endregion

        #region Cloning

        /// <summary>
        /// Creates a copy of this state.
        /// </summary>
        protected virtual object InternalClone()
            => new DeviceBaseState
            {
                Connected = Connected,
                Enabled = Enabled,
                Power = Power,
                Tamper = Tamper
            };

        /// <summary>
        /// Creates a copy of this state.
        /// </summary>
        public DeviceBaseState Clone() => InternalClone().As<DeviceBaseState>();

        /// <summary>
        /// The explicit interface form hands back the same copy as the typed Clone, so both clone
        /// paths stay one implementation that subclasses extend by overriding InternalClone.
        /// </summary>
        object ICloneable.Clone() => InternalClone();

        #endregion
    }
}
