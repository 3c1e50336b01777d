/*
 * Pairs an integer value with a color and compares instances by both fields.
 */
using System.Drawing;

namespace Dorreza.run
{
    class Indicator
    {
        internal Color Color { get; private set; }
        internal int Value { get; private set; }

        internal Indicator(int value, Color color)
        {
            this.Value = value;
            this.Color = color;
        }

        #region [Equals]
        public override bool Equals(object obj)
        {
            return Equals(obj as Indicator);
        }

        protected bool Equals(Indicator other)
        {
            return
                other != null && this.Color.Equals(other.Color) && this.Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Color and Value are also the fields that Equals compares, so equal indicators
                // hash equal.
                return (this.Color.GetHashCode() * 397) ^ this.Value;
            }
        }
        #endregion [Equals]
    }
}
