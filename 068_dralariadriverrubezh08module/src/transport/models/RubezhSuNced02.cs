/*
 * Holds one device's settings block, parsed from and written back to a flat byte array. TryParse
 * puts the header bytes 0–5 into the RubezhSu base members and reads one config byte per relay
 * from bytes 6–9. GetRaw writes the same ten bytes back in the same order. Each relay byte sits in
 * a nested struct that shows bits 2 and 3 as flags but keeps the whole byte, so parsing and then
 * calling GetRaw gives back the input. Equality, hashing and ToString cover the base members plus
 * the four relay structs, and the copy constructor backs record with-expressions.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

using helpers;

public record RubezhSuNced02 : RubezhSu
{
    private readonly RubezhSuNced02Struct relay1;

    #region член {Relay1}

    public RubezhSuNced02Struct Relay1
    {
        get => relay1;
        init => relay1 = value;
    }

    #endregion

    private readonly RubezhSuNced02Struct relay2;

    #region член {Relay2}

    public RubezhSuNced02Struct Relay2
    {
        get => relay2;
        init => relay2 = value;
    }

    #endregion

    private readonly RubezhSuNced02Struct relay3;

    #region член {Relay3}

    public RubezhSuNced02Struct Relay3
    {
        get => relay3;
        init => relay3 = value;
    }

    #endregion

    private readonly RubezhSuNced02Struct relay4;

    #region член {Relay4}

    public RubezhSuNced02Struct Relay4
    {
        get => relay4;
        init => relay4 = value;
    }

    #endregion

    protected override Type EqualityContract => typeof(RubezhSuNced02);

    public RubezhSuNced02()
    {
    }

    protected RubezhSuNced02(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// The array needs at least ten bytes. A shorter one returns false with a null dto, and bytes
    /// past index 9 are ignored. A null array is not checked, so reading Length throws.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhSuNced02? dto)
    {
        if (data.Length < 10)
        {
            dto = null;
            return false;
        }

        // The base constructor gets the whole array first. The object initializer then runs after
        // it, so the header values set here replace anything the base constructor stored in those
        // members.
        dto = new RubezhSuNced02(data)
        {
            HardwareType = data[00],
            Serial = RubezhBitConverter.ToUInt16(data, startIndex: 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            Relay1 = new RubezhSuNced02Struct(data[6]),
            Relay2 = new RubezhSuNced02Struct(data[7]),
            Relay3 = new RubezhSuNced02Struct(data[8]),
            Relay4 = new RubezhSuNced02Struct(data[9])
        };
        return true;
    }

    /// <summary>
    /// Rebuilds the layout that TryParse reads: byte 0, the Serial bytes from
    /// RubezhBitConverter.GetBytes, bytes 3–5, then each relay's Config. The order here must stay
    /// in step with the indices in TryParse, or a round trip moves fields to the wrong place.
    /// </summary>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> RubezhSuNced02Raw = new(capacity: 10) { HardwareType };
        RubezhSuNced02Raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        RubezhSuNced02Raw.Add(Version);
        RubezhSuNced02Raw.Add(Subversion);
        RubezhSuNced02Raw.Add(HardwareFlags);
        RubezhSuNced02Raw.Add(Relay1.Config);
        RubezhSuNced02Raw.Add(Relay2.Config);
        RubezhSuNced02Raw.Add(Relay3.Config);
        RubezhSuNced02Raw.Add(Relay4.Config);
        return RubezhSuNced02Raw;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        _ = builder.Append("RubezhSuNced02");
        _ = builder.Append(" { ");
        // The PrintMembers override here always returns true, so a space always comes before the
        // closing brace.
        if (PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The ", " goes in only when the base printed something, so the relay list joins the base
        // members without a leading comma.
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("Relay1 = ");
        _ = builder.Append(Relay1.ToString());
        _ = builder.Append(", Relay2 = ");
        _ = builder.Append(Relay2.ToString());
        _ = builder.Append(", Relay3 = ");
        _ = builder.Append(Relay3.ToString());
        _ = builder.Append(", Relay4 = ");
        _ = builder.Append(Relay4.ToString());
        return true;
    }

    /// <summary>
    /// Combines the base hash with each relay hash in the same order Equals compares them,
    /// multiplying by the same constant between steps. Equal records therefore give equal hashes.
    /// </summary>
    public override int GetHashCode() =>
        (((base.GetHashCode() * -1521134295 +
            EqualityComparer<RubezhSuNced02Struct>.Default.GetHashCode(Relay1)) * -1521134295 +
            EqualityComparer<RubezhSuNced02Struct>.Default.GetHashCode(Relay2)) * -1521134295 +
            EqualityComparer<RubezhSuNced02Struct>.Default.GetHashCode(Relay3)) * -1521134295 +
            EqualityComparer<RubezhSuNced02Struct>.Default.GetHashCode(Relay4);

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads as "same reference, or (base equal and all
    /// relays equal)". The relay comparisons only read other once base.Equals has returned true.
    /// </summary>
    public virtual bool Equals(RubezhSuNced02? other) =>
        ((object)this == other) ||
        base.Equals(other) &&
        EqualityComparer<RubezhSuNced02Struct>.Default.Equals(Relay1, other.Relay1) &&
        EqualityComparer<RubezhSuNced02Struct>.Default.Equals(Relay2, other.Relay2) &&
        EqualityComparer<RubezhSuNced02Struct>.Default.Equals(Relay3, other.Relay3) &&
        EqualityComparer<RubezhSuNced02Struct>.Default.Equals(Relay4, other.Relay4);

    /// <summary>
    /// The with-expressions use this copy constructor. It copies the backing fields directly, so no
    /// init setter runs again.
    /// </summary>
    protected RubezhSuNced02(RubezhSuNced02 original) : base(original)
    {
        relay1 = original.relay1;
        relay2 = original.relay2;
        relay3 = original.relay3;
        relay4 = original.relay4;
    }

    /// <summary>
    /// Each relay byte is decoded by the primary constructor's field initializers. The init setters
    /// can replace any single member afterwards.
    /// </summary>
    public struct RubezhSuNced02Struct(byte config) : IEquatable<RubezhSuNced02Struct>
    {
        /// <summary>
        /// OnConnectLostState keeps the entire byte, including bits 2 and 3, which the two flags
        /// also read.
        /// </summary>
        private readonly byte onConnectLostState = config;
        private readonly bool shortControlDisable = ((config >> 2) & 0b1) == 0b1;
        private readonly bool breakControlDisable = ((config >> 3) & 0b1) == 0b1;

        #region член {OnConnectLostState}

        public byte OnConnectLostState
        {
            readonly get => onConnectLostState;
            init => onConnectLostState = value;
        }

        #endregion

        #region член {ShortControlDisable}

        public bool ShortControlDisable
        {
            readonly get => shortControlDisable;
            init => shortControlDisable = value;
        }

        #endregion

        #region член {BreakControlDisable}

        public bool BreakControlDisable
        {
            readonly get => breakControlDisable;
            init => breakControlDisable = value;
        }

        #endregion

        /// <summary>
        /// Take 0x0D as an example. OnConnectLostState is 13, ShortControlDisable is (13 &gt;&gt;
        /// 2) &amp; 1 = 1 and BreakControlDisable is (13 &gt;&gt; 3) &amp; 1 = 1. Then 13 | 4 | 8 =
        /// 13, so a parsed byte comes back unchanged. Flags set through init are ORed onto
        /// OnConnectLostState: 1 with ShortControlDisable true gives 5.
        /// </summary>
        internal byte Config =>
            (byte)(OnConnectLostState |
                (ShortControlDisable ? (1 << 2) : 0x00) |
                (BreakControlDisable ? (1 << 3) : 0x00));

        public override readonly string ToString()
        {
            var builder = new System.Text.StringBuilder();
            _ = builder.Append("RubezhSuNced02Struct");
            _ = builder.Append(" { ");
            if (PrintMembers(builder))
                _ = builder.Append(' ');
            _ = builder.Append('}');
            return builder.ToString();
        }

        private readonly bool PrintMembers(System.Text.StringBuilder builder)
        {
            _ = builder.Append("OnConnectLostState = ");
            _ = builder.Append(OnConnectLostState.ToString());
            _ = builder.Append(", ShortControlDisable = ");
            _ = builder.Append(ShortControlDisable.ToString());
            _ = builder.Append(", BreakControlDisable = ");
            _ = builder.Append(BreakControlDisable.ToString());
            return true;
        }

        public static bool operator !=(RubezhSuNced02Struct left, RubezhSuNced02Struct right) => !(left == right);

        public static bool operator ==(RubezhSuNced02Struct left, RubezhSuNced02Struct right) => left.Equals(right);

        /// <summary>
        /// The hash combines the three members in the same order Equals compares them.
        /// </summary>
        public override readonly int GetHashCode() =>
            ((EqualityComparer<byte>.Default.GetHashCode(OnConnectLostState) * -1521134295)
            + EqualityComparer<bool>.Default.GetHashCode(ShortControlDisable)) * -1521134295
            + EqualityComparer<bool>.Default.GetHashCode(BreakControlDisable);

        public override readonly bool Equals(object? obj) =>
            obj is RubezhSuNced02Struct other &&
            Equals(other);

        /// <summary>
        /// For structs parsed from bytes, the flags follow from OnConnectLostState, so this comes
        /// down to comparing the original bytes.
        /// </summary>
        public readonly bool Equals(RubezhSuNced02Struct other) =>
            EqualityComparer<byte>.Default.Equals(OnConnectLostState, other.OnConnectLostState) &&
            EqualityComparer<bool>.Default.Equals(ShortControlDisable, other.ShortControlDisable) &&
            EqualityComparer<bool>.Default.Equals(BreakControlDisable, other.BreakControlDisable);
    }
}
