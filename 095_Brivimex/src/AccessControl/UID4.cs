using System;

namespace Brivimex.AccessControl
{
    /// <summary>
    ///     ID of the device in the format UID4.
    /// </summary>
    public class UID4 : FixedSizeImmutableByteArray<SizeConstraint.Exactly4>
    {
        /// <summary>
        ///     Size of UID4 value in bytes.
        /// </summary>
        public const int SizeInBytes = 4;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public UID4() { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="other">Object to copy value from.</param>
        public UID4(FixedSizeImmutableByteArray<SizeConstraint.Exactly4> other) : base(other) { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="hexValue">Hex value to fill from.</param>
        public UID4(string hexValue) : base(hexValue) { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="value">Byte value to fill.</param>
        public UID4(ReadOnlySpan<byte> value) : base(value) { }
    }
}
