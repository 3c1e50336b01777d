/*
 * Holds the dtr device state, handing equality and hashing to DeviceBaseState.
 */
using Brivimex.API;
using Brivimex.Device.States;
using System;

namespace Brivimex.Dtr.States
{
    [Name("state")]
    public class DtrState : DeviceBaseState
    {
        #region Comparable

        public bool Equals(DtrState other) => base.Equals(other);
        public override bool Equals(object obj) => Equals(obj as DtrState);
        public override int GetHashCode() => base.GetHashCode();

        #endregion

        #region Cloneable

        /// <summary>
        /// Copies Connected, Enabled, Power and Tamper into a new DtrState, and Clone casts this
        /// result back with As.
        /// </summary>
        protected override object InternalClone() => new DtrState
        {
            Connected = Connected,
            Enabled = Enabled,
            Power = Power,
            Tamper = Tamper,
        };
        public new DtrState Clone() => InternalClone().As<DtrState>();

        #endregion
    }
}
