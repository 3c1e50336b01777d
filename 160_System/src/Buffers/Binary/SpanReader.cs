namespace System.Buffers.Binary
{
    /// <summary>
    /// Reads values from the span it was built with and moves Position past each one; the
    /// counterpart of SpanWriter.
    /// </summary>
    public ref struct SpanReader
    {
        private readonly ReadOnlySpan<byte> _span;

        public SpanReader(ReadOnlySpan<byte> span, Endianness endianness = Endianness.Native)
        {
            _span = span;
            Endianness = endianness;
            Position = 0;
        }

        public Endianness Endianness { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// The bytes not read yet.
        /// </summary>
        public ReadOnlySpan<byte> Slice => _span.Slice(Position);

        public bool CanRead => Position < _span.Length;

        public byte ReadByte() => _span[Position++];

        public bool ReadBool() => ReadByte() != 0;

        /// <summary>
        /// Throws when fewer than length bytes are left, leaving Position where it was.
        /// </summary>
        public ReadOnlySpan<byte> ReadSpan(int length)
        {
            var result = _span.Slice(Position, length);
            Position += length;
            return result;
        }

        /// <summary>
        /// Low byte first, whatever Endianness says.
        /// </summary>
        public ushort ReadLowHighUInt16() => BinaryPrimitives.ReadUInt16LittleEndian(ReadSpan(2));
    }

    public ref partial struct SpanWriter
    {
        /// <summary>
        /// The room not written yet.
        /// </summary>
        public Span<byte> Slice => _span.Slice(Position);

        public bool CanWrite => Position < _span.Length;

        /// <summary>
        /// Low byte first, whatever Endianness says.
        /// </summary>
        public void WriteLowHigh(ushort value)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(Slice, value);
            Position += 2;
        }

        /// <summary>
        /// Writes count zero bytes.
        /// </summary>
        public void WriteZeroes(int count)
        {
            Slice.Slice(0, count).Clear();
            Position += count;
        }
    }
}
