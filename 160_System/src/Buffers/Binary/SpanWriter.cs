/*
 * Writes primitive values into a caller-supplied byte span in big, little or host byte order.
 * Every multi-byte write first resolves Native to the host order through CurrentEndianness,
 * encodes with BinaryPrimitives into Slice, and only then advances Position by the bytes written.
 * The TryWrite overloads report a destination that is too short by returning false and leave
 * Position unchanged. The Write overloads let the indexer, CopyTo or BinaryPrimitives exception
 * propagate instead. Endianness can change between calls, so one buffer can mix byte orders.
 */
using System.Diagnostics;

namespace System.Buffers.Binary
{
    public ref partial struct SpanWriter
    {
        /// <summary>
        /// Set only by the constructor, so a writer stays bound to one buffer; as a field of a ref
        /// struct it cannot outlive that buffer.
        /// </summary>
        private readonly Span<byte> _span;

        /// <summary>
        /// Lets a byte[] be passed where a SpanWriter is expected; the new writer starts at
        /// Position 0 in Native order.
        /// </summary>
        [DebuggerStepThrough]
        public static implicit operator SpanWriter(byte[] buffer) => new SpanWriter(buffer.AsSpan(), Endianness.Native);

        [DebuggerStepThrough]
        public static implicit operator SpanWriter(Span<byte> span) => new SpanWriter(span, Endianness.Native);

        /// <summary>
        /// Every write re-reads this through CurrentEndianness, so a change applies from the next
        /// write on.
        /// </summary>
        public Endianness Endianness { get; set; }

        /// <summary>
        /// Each successful write advances this by the value's size: 1, 2, 4 or 8 bytes, or the
        /// copied span's length.
        /// </summary>
        public int Position { get; set; }

        [DebuggerStepThrough]
        public SpanWriter(Span<byte> span, Endianness endianness = Endianness.Native)
        {
            Endianness = endianness;
            _span = span;
            Position = 0;
        }

        /// <summary>
        /// Maps Native to the host order so each write needs only one comparison against Little;
        /// Big, and Native on a big-endian host, both take the big-endian branch. Example: Native
        /// on an x86 host, where IsLittleEndian is true, yields Little.
        /// </summary>
        private Endianness CurrentEndianness
        {
            [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
                 global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get
                => Endianness == Endianness.Native
                    ? BitConverter.IsLittleEndian
                        ? Endianness.Little
                        : Endianness.Big
                    : Endianness;
        }

        /// <summary>
        /// Checks CanWrite rather than a length; on false neither the buffer nor Position changes.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(byte value)
        {
            if (!CanWrite)
                return false;

            Slice[0] = value;
            Position += 1;

            return true;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(ReadOnlySpan<byte> value)
        {
            // The length is checked before copying, so a value that does not fit is never partly
            // written; an empty value always succeeds and leaves Position where it was.
            var status = Slice.Length >= value.Length;
            if (status)
            {
                value.CopyTo(Slice);
                Position += value.Length;
            }

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(short value)
        {
            // BinaryPrimitives.TryWrite returns false without writing when Slice is shorter than
            // the value, so Position moves only after all 2 bytes are stored. Example: 0x1234 is
            // written as 34 12 in Little order and 12 34 in Big. The int, long and unsigned
            // overloads below follow the same pattern with 4 or 8 bytes.
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteInt16LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteInt16BigEndian(Slice, value);

            if (status)
                Position += 2;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(int value)
        {
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteInt32LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteInt32BigEndian(Slice, value);

            if (status)
                Position += 4;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(long value)
        {
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteInt64LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteInt64BigEndian(Slice, value);

            if (status)
                Position += 8;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(ushort value)
        {
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteUInt16LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteUInt16BigEndian(Slice, value);

            if (status)
                Position += 2;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(uint value)
        {
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteUInt32LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteUInt32BigEndian(Slice, value);

            if (status)
                Position += 4;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(ulong value)
        {
            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteUInt64LittleEndian(Slice, value)
                : BinaryPrimitives.TryWriteUInt64BigEndian(Slice, value);

            if (status)
                Position += 8;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(float value)
        {
            // Unsafe.As reinterprets the float's IEEE 754 bits as a uint without numeric
            // conversion. Example: 1.0f has bits 0x3F800000 and is written 00 00 80 3F in Little
            // order.
            var num = global::System.Runtime.CompilerServices.Unsafe.As<float, uint>(ref value);

            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteUInt32LittleEndian(Slice, num)
                : BinaryPrimitives.TryWriteUInt32BigEndian(Slice, num);

            if (status)
                Position += 4;

            return status;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool TryWrite(double value)
        {
            // Same bit reinterpretation for double: 1.0 has bits 0x3FF0000000000000, so in Big
            // order 3F is the first byte.
            var num = global::System.Runtime.CompilerServices.Unsafe.As<double, ulong>(ref value);

            var status = CurrentEndianness == Endianness.Little
                ? BinaryPrimitives.TryWriteUInt64LittleEndian(Slice, num)
                : BinaryPrimitives.TryWriteUInt64BigEndian(Slice, num);

            if (status)
                Position += 8;

            return status;
        }

        /// <summary>
        /// Goes through ToByte and the single-byte Write, so a bool always takes exactly one byte.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(bool value) => Write(value.ToByte());

        /// <summary>
        /// There is no CanWrite check here: a full destination makes Slice[0] throw, and Position
        /// is not advanced because the increment comes after the store.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(byte value)
        {
            Slice[0] = value;
            ++Position;
        }

        /// <summary>
        /// Uses the same ToByte route as bool and takes one byte.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(sbyte value) => Write(value.ToByte());

        /// <summary>
        /// CopyTo throws ArgumentException when Slice is too short, before Position moves; an empty
        /// value copies nothing and adds 0.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(ReadOnlySpan<byte> value)
        {
            value.CopyTo(Slice);
            Position += value.Length;
        }

        /// <summary>
        /// Throwing counterpart of TryWrite(short). BinaryPrimitives.Write throws
        /// ArgumentOutOfRangeException on a short destination, so Position advances only after the
        /// bytes land. The int, long and unsigned overloads below repeat this with 4 or 8 bytes.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(short value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteInt16LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteInt16BigEndian(Slice, value);

            Position += 2;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(int value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteInt32LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteInt32BigEndian(Slice, value);

            Position += 4;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(long value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteInt64LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteInt64BigEndian(Slice, value);

            Position += 8;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(ushort value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteUInt16LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteUInt16BigEndian(Slice, value);

            Position += 2;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(uint value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteUInt32LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteUInt32BigEndian(Slice, value);

            Position += 4;
        }

        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(ulong value)
        {
            if (CurrentEndianness == Endianness.Little)
                BinaryPrimitives.WriteUInt64LittleEndian(Slice, value);
            else
                BinaryPrimitives.WriteUInt64BigEndian(Slice, value);

            Position += 8;
        }

        /// <summary>
        /// Reinterprets the bits and reuses Write(uint), so float and uint share byte-order
        /// handling and both take 4 bytes.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(float value) => Write(global::System.Runtime.CompilerServices.Unsafe.As<float, uint>(ref value));

        /// <summary>
        /// Reinterprets the bits and reuses Write(ulong), giving 8 bytes in the current order.
        /// </summary>
        [DebuggerStepThrough, global::System.Runtime.CompilerServices.MethodImpl(
             global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Write(double value) =>
            Write(global::System.Runtime.CompilerServices.Unsafe.As<double, ulong>(ref value));
    }
}
