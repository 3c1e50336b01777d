using System;

namespace Brivimex.AccessControl
{
    /// <summary>
    ///     ID of the device in the format UID7.
    /// </summary>
    public class UID7 : FixedSizeImmutableByteArray<SizeConstraint.Exactly7>
    {
        /// <summary>
        ///     Size of UID7 value in bytes.
        /// </summary>
        public const int SizeInBytes = 7;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public UID7() { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="other">Object to copy value from.</param>
        public UID7(FixedSizeImmutableByteArray<SizeConstraint.Exactly7> other) : base(other) { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="hexValue">Hex value to fill from.</param>
        public UID7(string hexValue) : base(hexValue) { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="value">Byte value to fill.</param>
        public UID7(ReadOnlySpan<byte> value) : base(value) { }
    }
}
