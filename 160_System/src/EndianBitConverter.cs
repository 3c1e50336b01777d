using System;
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System
{
    public static class EndianBitConverter
    {

        /// <summary>
        /// Returns the System endianness.
        /// </summary>
        /// <returns><see cref="Endianness"/></returns>
        public static Endianness SystemEndianness => BitConverter.IsLittleEndian ? Endianness.Little : Endianness.Big;

        #region GetBytes



        #region bool
        /// <summary>
        /// Converts a boolean to byte value and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The boolean to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(bool value, Span<byte> buffer) { buffer[0] = value ? (byte)1 : (byte)0; }

        /// <summary>
        /// Converts a boolean to byte value and returns an array of one byte containing the resulting byte.
        /// </summary>
        /// <param name="value">The boolean to be converted.</param>
        /// <returns>Returns an array of one byte containing the resulting byte.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(bool value) { var buffer = new byte[1]; GetBytes(value, buffer); return buffer; }
        #endregion

        #region char
        /// <summary>
        /// Converts a char to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The char to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(char value, Span<byte> buffer, Endianness? endianness = null) =>
            GetBytes((ushort)value, buffer, endianness);

        /// <summary>
        /// Converts a char to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The char to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 2.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(char value, Endianness? endianness = null) =>
            GetBytes((ushort)value, endianness);
        #endregion

        #region Int16
        /// <summary>
        /// Converts a 16-bit signed integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The 16-bit signed integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(short value, Span<byte> buffer, Endianness? endianness = null)
        {
            // A null endianness means host order. The buffer must hold at least 2 bytes or
            // BinaryPrimitives throws ArgumentOutOfRangeException; only the first 2 bytes are
            // written.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteInt16BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteInt16LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a 16-bit signed integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The 16-bit signed integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 2.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(short value, Endianness? endianness = null)
        {
            var buffer = new byte[2];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region UInt16
        /// <summary>
        /// Converts a unsigned 16-bit integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The unsigned 16-bit integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(ushort value, Span<byte> buffer, Endianness? endianness = null)
        {
            // Example: 0x1234 written big-endian is 12 34, and little-endian is 34 12.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteUInt16BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteUInt16LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a unsigned 16-bit integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The unsigned 16-bit integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 2.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(ushort value, Endianness? endianness = null)
        {
            var buffer = new byte[2];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region Int32
        /// <summary>
        /// Converts a 32-bit signed integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The 32-bit signed integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(int value, Span<byte> buffer, Endianness? endianness = null)
        {
            // The buffer needs at least 4 bytes. Example: 0x01020304 gives 01 02 03 04 big-endian
            // and 04 03 02 01 little-endian.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteInt32BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteInt32LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a 32-bit signed integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The 32-bit signed integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 4.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(int value, Endianness? endianness = null)
        {
            var buffer = new byte[4];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region UInt32
        /// <summary>
        /// Converts a 32-bit unsigned integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The 32-bit unsigned integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(uint value, Span<byte> buffer, Endianness? endianness = null)
        {
            // Same layout as Int32, but no sign is involved; the buffer needs at least 4 bytes.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteUInt32BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteUInt32LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a 32-bit unsigned integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The 32-bit unsigned integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 4.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(uint value, Endianness? endianness = null)
        {
            var buffer = new byte[4];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region Int64
        /// <summary>
        /// Converts a 64-bit signed integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The 64-bit signed integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(long value, Span<byte> buffer, Endianness? endianness = null)
        {
            // The buffer needs at least 8 bytes. Bytes beyond the eighth are left unchanged.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteInt64BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteInt64LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a 64-bit signed integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The 64-bit signed integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 8.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(long value, Endianness? endianness = null)
        {
            var buffer = new byte[8];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region UInt64
        /// <summary>
        /// Converts a 64-bit unsigned integer to a byte array with the requested endianness and stores it in the given buffer.
        /// </summary>
        /// <param name="value">The 64-bit unsigned integer to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(ulong value, Span<byte> buffer, Endianness? endianness = null)
        {
            // The buffer needs at least 8 bytes, and the most significant byte comes first when
            // writing big-endian.
            if ((endianness ?? SystemEndianness) == Endianness.Big)
                BinaryPrimitives.WriteUInt64BigEndian(buffer, value);
            else
                BinaryPrimitives.WriteUInt64LittleEndian(buffer, value);
        }

        /// <summary>
        /// Converts a 64-bit unsigned integer to a byte array with the requested endianness and returns it.
        /// </summary>
        /// <param name="value">The 64-bit unsigned integer to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 8.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(ulong value, Endianness? endianness = null)
        {
            var buffer = new byte[8];
            GetBytes(value, buffer, endianness);
            return buffer;
        }
        #endregion

        #region Single
        /// <summary>
        /// Converts a single floating point value to its byte representation with the requested endiannes and stores it into the given buffer.
        /// The endianess conversion works here subsequently.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(float value, Span<byte> buffer, Endianness? endianness = null)
        {
            // The union reinterprets the float's IEEE bits as a uint without numeric conversion,
            // so the byte order applies to the whole bit pattern. Example: 1.0f is 0x3F800000,
            // which is written big-endian as 3F 80 00 00.
            var union = new UInt32SingleUnion
            {
                SingleValue = value
            };
            // Reuses the UInt32 path, so the float gets the same buffer-length rule and the same
            // default byte order.
            GetBytes(union.UInt32Value, buffer, endianness);
        }

        /// <summary>
        /// Converts a single floating point value to its byte representation with the requested endiannes, returns an array of 4 bytes.
        /// The endianess conversion works here subsequently.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 4.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(float value, Endianness? endianness = null)
        {
            var union = new UInt32SingleUnion
            {
                SingleValue = value
            };
            return GetBytes(union.UInt32Value, endianness);
        }
        #endregion

        #region Double
        /// <summary>
        /// Converts a double floating point value to its byte representation with the requested endiannes and stores it into the given buffer.
        /// The endianess conversion works here subsequently.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="buffer">The target buffer.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetBytes(double value, Span<byte> buffer, Endianness? endianness = null)
        {
            // Reinterprets the double's bits as a ulong. Example: 1.0 is 0x3FF0000000000000, which
            // is written big-endian as 3F F0 00 00 00 00 00 00.
            var union = new UInt64DoubleUnion
            {
                DoubleValue = value
            };
            GetBytes(union.UInt64Value, buffer, endianness);
        }

        /// <summary>
        /// Converts a double floating point value to its byte representation with the requested endiannes, returns an array of 8 bytes.
        /// The endianess conversion works here subsequently.
        /// </summary>
        /// <param name="value">The double to be converted.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a byte array with a length of 8.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] GetBytes(double value, Endianness? endianness = null)
        {
            var union = new UInt64DoubleUnion
            {
                DoubleValue = value
            };
            return GetBytes(union.UInt64Value, endianness);
        }
        #endregion

        #endregion

        #region ToType

        #region bool
        /// <summary>
        /// Returns a boolean converted from a span of one byte.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <returns>Returns any non-zero value of the input byte as <see langword="true"/>.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool ToBoolean(ReadOnlySpan<byte> value) => value[0] != 0;
        #endregion

        #region char
        /// <summary>
        /// Returns a char converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a char.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static char ToChar(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
            (char)ToUInt16(value, endianness);

        #endregion

        #region Int16
        /// <summary>
        /// Returns an 16-bit signed integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an 16-bit signed integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static short ToInt16(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadInt16BigEndian(value) :
                    BinaryPrimitives.ReadInt16LittleEndian(value);
        #endregion

        #region UInt16
        /// <summary>
        /// Returns an unsigned 16-bit integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an unsigned 16-bit integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort ToUInt16(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadUInt16BigEndian(value) :
                    BinaryPrimitives.ReadUInt16LittleEndian(value);
        #endregion

        #region Int32
        /// <summary>
        /// Returns an 32-bit signed integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an 32-bit signed integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToInt32(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadInt32BigEndian(value) :
                    BinaryPrimitives.ReadInt32LittleEndian(value);
        #endregion

        #region UInt32
        /// <summary>
        /// Returns an unsigned 32-bit integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an unsigned 32-bit integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint ToUInt32(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadUInt32BigEndian(value) :
                    BinaryPrimitives.ReadUInt32LittleEndian(value);
        #endregion

        #region Int64
        /// <summary>
        /// Returns an 64-bit signed integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an 64-bit signed integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static long ToInt64(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadInt64BigEndian(value) :
                    BinaryPrimitives.ReadInt64LittleEndian(value);
        #endregion

        #region UInt64
        /// <summary>
        /// Returns an unsigned 64-bit integer converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns an unsigned 64-bit integer.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong ToUInt64(ReadOnlySpan<byte> value, Endianness? endianness = null) =>
              (endianness ?? SystemEndianness) == Endianness.Big ?
                    BinaryPrimitives.ReadUInt64BigEndian(value) :
                    BinaryPrimitives.ReadUInt64LittleEndian(value);
        #endregion

        #region Single
        /// <summary>
        /// Returns a single precision floating point number converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a single precision floating point number.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float ToSingle(ReadOnlySpan<byte> value, Endianness? endianness = null)
        {
            // Reverses GetBytes(float). The bits are placed back unchanged, so NaN payloads and
            // negative zero survive the round trip.
            var union = new UInt32SingleUnion();
            union.UInt32Value = ToUInt32(value, endianness);
            return union.SingleValue;
        }
        #endregion

        #region Double
        /// <summary>
        /// Returns a double precision floating point number converted from the given span of bytes. The bytes at the requested position are considered to be in the requested endianness.
        /// </summary>
        /// <param name="value">Source span.</param>
        /// <param name="endianness">Specifies the endianness of the conversion.</param>
        /// <returns>Returns a double precision floating point number.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double ToDouble(ReadOnlySpan<byte> value, Endianness? endianness = null)
        {
            // Reverses GetBytes(double), with the bit pattern kept exactly as it was read.
            var union = new UInt64DoubleUnion();
            union.UInt64Value = ToUInt64(value, endianness);
            return union.DoubleValue;
        }
        #endregion

        #endregion

        #region Unions
        /// <summary>
        /// Both fields start at offset 0 and share the same 4 bytes. That overlap is what lets a
        /// bit pattern be reinterpreted as a float without conversion.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct UInt32SingleUnion
        {
            [FieldOffset(0)]
            public float SingleValue;

            [FieldOffset(0)]
            public uint UInt32Value;
        }

        /// <summary>
        /// The double and the ulong overlap in the same 8 bytes, for the same purpose.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct UInt64DoubleUnion
        {
            [FieldOffset(0)]
            public double DoubleValue;

            [FieldOffset(0)]
            public ulong UInt64Value;
        }
        #endregion
    }
}
