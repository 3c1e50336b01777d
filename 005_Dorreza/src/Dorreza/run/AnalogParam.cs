/*
 * Holds one display row of a name, a value and a unit, compared by all three fields, and prints it
 * as "Name = ValueUnit". A shared LinkLost instance pairs the connection-state name with the
 * lost-link value.
 */
using Dorreza.run.Properties;

namespace Dorreza.run
{
    class AnalogParam
    {
        internal string Name { get; private set; }
        internal string Value { get; private set; }
        internal string Unit { get; private set; } = string.Empty;

        /// <summary>
        /// Shared static instance, so every caller gets the same object; equality still compares by
        /// fields, not by reference.
        /// </summary>
        internal static AnalogParam LinkLost = new AnalogParam(Resources.APConnectionState, Resources.APConnectionStateLost);

        /// <summary>
        /// Unit defaults to an empty string, so ToString adds nothing after the value.
        /// </summary>
        internal AnalogParam(string name, string value, string unit = "")
        {
            this.Name = name;
            this.Value = value;
            this.Unit = unit;
        }

        #region [Equals]
        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogParam);
        }

        protected bool Equals(AnalogParam other)
        {
            return other != null && string.Equals(this.Name, other.Name) && this.Value.Equals(other.Value) && string.Equals(this.Unit, other.Unit);

        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (this.Name != null ? this.Name.GetHashCode() : 0);
                // Uses the same three fields as Equals, so equal rows hash equal.
                hashCode = (hashCode * 397) ^ this.Value.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.Unit != null ? this.Unit.GetHashCode() : 0);

                return hashCode;
            }
        }
        #endregion [Equals]

        public override string ToString()
        {
            // There is no space between value and unit, so name "Sigma", value "1.5" and unit ""
            // give "Sigma = 1.5".
            return $"{Name} = {Value}{Unit}";
        }
    }
}
