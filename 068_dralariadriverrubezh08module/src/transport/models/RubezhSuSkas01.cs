/*
 * Holds a ten-byte settings block for four inputs. TryParse puts the header bytes 0–5 into the
 * RubezhSu base members and reads one config byte per input from bytes 6–9. GetRaw writes the same
 * layout back. Each input byte sits in a nested struct that splits it into a three-bit Type and
 * the bits above it, and its Config joins them again. Equality, hashing and ToString cover the
 * base members plus the four input structs, and the copy constructor backs with-expressions.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

using helpers;

public record RubezhSuSkas01 : RubezhSu
{
    private readonly RubezhSuSkas01Struct input1;

    #region член {Input1}

    public RubezhSuSkas01Struct Input1
    {
        get => input1;
        init => input1 = value;
    }

    #endregion

    private readonly RubezhSuSkas01Struct input2;

    #region член {Input2}

    public RubezhSuSkas01Struct Input2
    {
        get => input2;
        init => input2 = value;
    }

    #endregion

    private readonly RubezhSuSkas01Struct input3;

    #region член {Input3}

    public RubezhSuSkas01Struct Input3
    {
        get => input3;
        init => input3 = value;
    }

    #endregion

    private readonly RubezhSuSkas01Struct input4;

    #region член {Input4}

    public RubezhSuSkas01Struct Input4
    {
        get => input4;
        init => input4 = value;
    }

    #endregion

    protected override Type EqualityContract => typeof(RubezhSuSkas01);

    public RubezhSuSkas01()
    {
    }

    protected RubezhSuSkas01(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// The array needs at least ten bytes. A shorter one returns false with a null dto, and
    /// anything past index 9 is ignored. A null array is not checked.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhSuSkas01? dto)
    {
        if (data.Length < 10)
        {
            dto = null;
            return false;
        }

        // The header values set in this initializer are applied after the base constructor has
        // received the array. This way they take the place of anything it stored in those members.
        dto = new RubezhSuSkas01(data)
        {
            HardwareType = data[00],
            Serial = RubezhBitConverter.ToUInt16(data, startIndex: 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            Input1 = new RubezhSuSkas01Struct(data[6]),
            Input2 = new RubezhSuSkas01Struct(data[7]),
            Input3 = new RubezhSuSkas01Struct(data[8]),
            Input4 = new RubezhSuSkas01Struct(data[9])
        };
        return true;
    }

    /// <summary>
    /// Keeps the TryParse order: the header with Serial's bytes from RubezhBitConverter.GetBytes,
    /// then Input1 to Input4 as their recombined Config bytes.
    /// </summary>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> RubezhSuSkas01Raw = new(capacity: 10) { HardwareType };
        RubezhSuSkas01Raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        RubezhSuSkas01Raw.Add(Version);
        RubezhSuSkas01Raw.Add(Subversion);
        RubezhSuSkas01Raw.Add(HardwareFlags);
        RubezhSuSkas01Raw.Add(Input1.Config);
        RubezhSuSkas01Raw.Add(Input2.Config);
        RubezhSuSkas01Raw.Add(Input3.Config);
        RubezhSuSkas01Raw.Add(Input4.Config);
        return RubezhSuSkas01Raw;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        _ = builder.Append("RubezhSuSkas01");
        _ = builder.Append(" { ");
        if (PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// After the base members, each input is printed by its struct's ToString, which nests braces
    /// inside this record's braces.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("Input1 = ");
        _ = builder.Append(Input1.ToString());
        _ = builder.Append(", Input2 = ");
        _ = builder.Append(Input2.ToString());
        _ = builder.Append(", Input3 = ");
        _ = builder.Append(Input3.ToString());
        _ = builder.Append(", Input4 = ");
        _ = builder.Append(Input4.ToString());
        return true;
    }

    /// <summary>
    /// Folds the base hash and the four input hashes in the same order that Equals compares them.
    /// </summary>
    public override int GetHashCode() =>
        (((base.GetHashCode() * -1521134295 +
             EqualityComparer<RubezhSuSkas01Struct>.Default.GetHashCode(Input1)) * -1521134295 +
            EqualityComparer<RubezhSuSkas01Struct>.Default.GetHashCode(Input2)) * -1521134295 +
           EqualityComparer<RubezhSuSkas01Struct>.Default.GetHashCode(Input3)) * -1521134295
        + EqualityComparer<RubezhSuSkas01Struct>.Default.GetHashCode(Input4);

    /// <summary>
    /// Because of operator precedence, a reference match returns true at once. Otherwise,
    /// base.Equals must pass before any input of other is read.
    /// </summary>
    public virtual bool Equals(RubezhSuSkas01? other) =>
        ((object)this == other) ||
        base.Equals(other) &&
        EqualityComparer<RubezhSuSkas01Struct>.Default.Equals(Input1, other.Input1) &&
        EqualityComparer<RubezhSuSkas01Struct>.Default.Equals(Input2, other.Input2) &&
        EqualityComparer<RubezhSuSkas01Struct>.Default.Equals(Input3, other.Input3) &&
        EqualityComparer<RubezhSuSkas01Struct>.Default.Equals(Input4, other.Input4);

    /// <summary>
    /// The with-expressions use this copy constructor. It copies the four struct fields by value.
    /// </summary>
    protected RubezhSuSkas01(RubezhSuSkas01 original) : base(original)
    {
        input1 = original.input1;
        input2 = original.input2;
        input3 = original.input3;
        input4 = original.input4;
    }

    /// <summary>
    /// The primary constructor's field initializers decode one input byte. The init setters can
    /// then replace Type or Averaging on their own.
    /// </summary>
    public struct RubezhSuSkas01Struct(byte config) : IEquatable<RubezhSuSkas01Struct>
    {
        /// <summary>
        /// Type keeps only the three bits below Averaging.
        /// </summary>
        private readonly byte type = (byte)(config & 0x07);
        /// <summary>
        /// Averaging is made of bits 3–7 shifted down, so a parsed byte gives a value from 0 to 31.
        /// For example, 0xFF gives Type 7 and Averaging 31.
        /// </summary>
        private readonly byte averaging = (byte)(config >> 3);

        #region член {Type}

        public byte Type
        {
            readonly get => type;
            init => type = value;
        }

        #endregion

        #region член {Averaging}

        public byte Averaging
        {
            readonly get => averaging;
            init => averaging = value;
        }

        #endregion

        /// <summary>
        /// For a parsed value this gives back the original byte. For example, 0x1A gives Type 2
        /// and Averaging 3, and 2 | (3 &lt;&lt; 3) = 2 | 24 = 26. With values set through init,
        /// overlapping bits are combined by OR.
        /// </summary>
        internal byte Config => (byte)(Type | (Averaging << 3));

        public override readonly string ToString()
        {
            var builder = new System.Text.StringBuilder();
            _ = builder.Append("RubezhSuSkas01Struct");
            _ = builder.Append(" { ");
            if (PrintMembers(builder))
                _ = builder.Append(' ');
            _ = builder.Append('}');
            return builder.ToString();
        }

        private readonly bool PrintMembers(System.Text.StringBuilder builder)
        {
            _ = builder.Append("Type = ");
            _ = builder.Append(Type.ToString());
            _ = builder.Append(", Averaging = ");
            _ = builder.Append(Averaging.ToString());
            return true;
        }

        public static bool operator !=(RubezhSuSkas01Struct left, RubezhSuSkas01Struct right) => !(left == right);

        public static bool operator ==(RubezhSuSkas01Struct left, RubezhSuSkas01Struct right) => left.Equals(right);

        /// <summary>
        /// Combines Type and Averaging in the order Equals compares them.
        /// </summary>
        public override readonly int GetHashCode() =>
            (EqualityComparer<byte>.Default.GetHashCode(Type) * -1521134295)
            + EqualityComparer<byte>.Default.GetHashCode(Averaging);

        public override readonly bool Equals(object? obj) =>
            obj is RubezhSuSkas01Struct other &&
            Equals(other);

        /// <summary>
        /// For parsed values, Type and Averaging together cover all eight bits, so this comes down
        /// to comparing the original bytes.
        /// </summary>
        public readonly bool Equals(RubezhSuSkas01Struct other) =>
            EqualityComparer<byte>.Default.Equals(Type, other.Type) &&
            EqualityComparer<byte>.Default.Equals(Averaging, other.Averaging);
    }
}
