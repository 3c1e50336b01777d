/*
 * Holds a byte count and formats it with a 1024-based unit from B to TB. An empty format gives two
 * decimals, an integer format sets the decimals, and any other format string is applied to the raw
 * byte count.
 */
using System;

namespace System
{
    public struct FileSize : IFormattable
    {
        readonly ulong _value;

        public FileSize(ulong value)
        {
            this._value = value;
        }

        const int _defaultPersision = 2;
        static readonly string[] _units = new[] { "B", "KB", "MB", "GB", "TB" };

        public override string ToString() => ToString(null, null);
        public string ToString(string format)
        {
            return ToString(format, null);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (String.IsNullOrEmpty(format))
                return ToString(_defaultPersision);

            if (Int32.TryParse(format, out var precision))
                return ToString(precision);

            return this._value.ToString(format, formatProvider);
        }

        public string ToString(int precision)
        {
            // mag is floor(ln v / ln 1024), capped at the last unit, with 0 bytes mapped to mag 0.
            // For 1536, mag is 1, adjusted is 1.5, and the output is "1.50 KB". Plain bytes always
            // print without decimals, and sizes of 1024^5 and above stay in TB.
            var mag = Math.Min(Math.Floor((this._value > 0 ? Math.Log(this._value) : 0) / Math.Log(1024)), _units.Length - 1);
            var adjusted = this._value / Math.Pow(1024, mag);
            return adjusted.ToString(mag == 0 ? "F0" : $"F{precision}") + " " + _units[(int)mag];
        }

        /// <summary>
        /// Convert.ToUInt64 throws OverflowException for negative inputs; the floating-point and
        /// decimal overloads round to the nearest whole byte.
        /// </summary>
        public static explicit operator FileSize(Int16 value) => new FileSize(Convert.ToUInt64(value));
        public static explicit operator FileSize(UInt16 value) => new FileSize(value);
        public static explicit operator FileSize(Int32 value) => new FileSize(Convert.ToUInt64(value));
        public static explicit operator FileSize(UInt32 value) => new FileSize(value);
        public static explicit operator FileSize(Int64 value) => new FileSize(Convert.ToUInt64(value));
        public static explicit operator FileSize(UInt64 value) => new FileSize(value);
        public static explicit operator FileSize(Decimal value) => new FileSize(Convert.ToUInt64(value));
        public static explicit operator FileSize(Single value) => new FileSize(Convert.ToUInt64(value));
        public static explicit operator FileSize(Double value) => new FileSize(Convert.ToUInt64(value));
    }
}
