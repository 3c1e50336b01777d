/*
 * Holds an eleven-byte settings block. The shared header at bytes 0–5 goes to the RubezhSu base
 * members, byte 6 is split into three flags, and bytes 7–10 are kept as plain byte values.
 * TryParse decodes the array, and GetRaw encodes it again in the same order, putting the flags
 * back together through Config. Equality, hashing and ToString cover the base members plus these
 * seven values.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

using helpers;

public record RubezhSuPpd01 : RubezhSu
{
    private readonly bool silenceMode;

    #region член {SilenceMode}

    public bool SilenceMode
    {
        get => silenceMode;
        init => silenceMode = value;
    }

    #endregion

    private readonly bool lockoutEnable;

    #region член {LockoutEnable}

    public bool LockoutEnable
    {
        get => lockoutEnable;
        init => lockoutEnable = value;
    }

    #endregion

    private readonly bool eblockChanged;

    #region член {EBlockChanged}

    public bool EBlockChanged
    {
        get => eblockChanged;
        init => eblockChanged = value;
    }

    #endregion

    private readonly byte eblock;

    #region член {EBlock}

    public byte EBlock
    {
        get => eblock;
        init => eblock = value;
    }

    #endregion

    private readonly byte brightness;

    #region член {Brightness}

    public byte Brightness
    {
        get => brightness;
        init => brightness = value;
    }

    #endregion

    private readonly byte relay1Mode;

    #region член {Relay1Mode}

    public byte Relay1Mode
    {
        get => relay1Mode;
        init => relay1Mode = value;
    }

    #endregion

    private readonly byte relay2Mode;

    #region член {Relay2Mode}

    public byte Relay2Mode
    {
        get => relay2Mode;
        init => relay2Mode = value;
    }

    #endregion

    /// <summary>
    /// Packs the flags into bits 0, 1 and 2 and leaves bits 3–7 at zero. For example, SilenceMode
    /// and EBlockChanged true with LockoutEnable false gives 1 | 4 = 5.
    /// </summary>
    internal byte Config =>
        (byte)((SilenceMode ? 1 : 0x00) |
               (LockoutEnable ? 2 : 0x00) |
               (EBlockChanged ? 4 : 0x00));

    protected override Type EqualityContract => typeof(RubezhSuPpd01);

    public RubezhSuPpd01()
    {
    }

    protected RubezhSuPpd01(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// The array needs at least eleven bytes. A shorter one returns false with a null dto, and
    /// bytes after index 10 are ignored. A null array is not guarded.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhSuPpd01? dto)
    {
        if (data.Length < 11)
        {
            dto = null;
            return false;
        }

        // Only bits 0–2 of this byte are read, so any higher bits are lost. For example, 0xF5
        // parses as SilenceMode true, LockoutEnable false and EBlockChanged true, and GetRaw
        // writes it back as 0x05.
        var config = data[6];
        dto = new RubezhSuPpd01(data)
        {
            HardwareType = data[00],
            Serial = RubezhBitConverter.ToUInt16(data, startIndex: 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            SilenceMode = (config & (1 << 0)) == 1 << 0,
            LockoutEnable = ((config >> 1) & (1 << 0)) == 1 << 0,
            EBlockChanged = ((config >> 2) & (1 << 0)) == 1 << 0,
            EBlock = data[7],
            Brightness = data[8],
            Relay1Mode = data[9],
            Relay2Mode = data[10]
        };
        return true;
    }

    /// <summary>
    /// Writes the fields in TryParse's index order, with Config standing in for byte 6. If a field
    /// is reordered here, it must be reordered there too.
    /// </summary>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> RubezhSuPpd01Raw = new(capacity: 11) { HardwareType };
        RubezhSuPpd01Raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        RubezhSuPpd01Raw.Add(Version);
        RubezhSuPpd01Raw.Add(Subversion);
        RubezhSuPpd01Raw.Add(HardwareFlags);
        RubezhSuPpd01Raw.Add(Config);
        RubezhSuPpd01Raw.Add(EBlock);
        RubezhSuPpd01Raw.Add(Brightness);
        RubezhSuPpd01Raw.Add(Relay1Mode);
        RubezhSuPpd01Raw.Add(Relay2Mode);
        return RubezhSuPpd01Raw;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        _ = builder.Append("RubezhSuPpd01");
        _ = builder.Append(" { ");
        if (PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The base members are printed first. Then all seven values of this type follow, booleans as
    /// True or False.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("SilenceMode = ");
        _ = builder.Append(SilenceMode.ToString());
        _ = builder.Append(", LockoutEnable = ");
        _ = builder.Append(LockoutEnable.ToString());
        _ = builder.Append(", EBlockChanged = ");
        _ = builder.Append(EBlockChanged.ToString());
        _ = builder.Append(", EBlock = ");
        _ = builder.Append(EBlock.ToString());
        _ = builder.Append(", Brightness = ");
        _ = builder.Append(Brightness.ToString());
        _ = builder.Append(", Relay1Mode = ");
        _ = builder.Append(Relay1Mode.ToString());
        _ = builder.Append(", Relay2Mode = ");
        _ = builder.Append(Relay2Mode.ToString());
        return true;
    }

    /// <summary>
    /// Each value is combined in the same order that Equals checks it, so records that compare
    /// equal give the same hash.
    /// </summary>
    public override int GetHashCode() =>
        ((((((base.GetHashCode() * -1521134295 +
                EqualityComparer<bool>.Default.GetHashCode(SilenceMode)) * -1521134295 +
               EqualityComparer<bool>.Default.GetHashCode(LockoutEnable)) * -1521134295 +
              EqualityComparer<bool>.Default.GetHashCode(EBlockChanged)) * -1521134295 +
             EqualityComparer<byte>.Default.GetHashCode(EBlock)) * -1521134295 +
            EqualityComparer<byte>.Default.GetHashCode(Brightness)) * -1521134295 +
           EqualityComparer<byte>.Default.GetHashCode(Relay1Mode)) * -1521134295 +
        EqualityComparer<byte>.Default.GetHashCode(Relay2Mode);

    /// <summary>
    /// The value comparisons only run, and only read other, once base.Equals has returned true.
    /// </summary>
    public virtual bool Equals(RubezhSuPpd01? other) =>
        ((object)this == other) ||
        base.Equals(other) &&
        EqualityComparer<bool>.Default.Equals(SilenceMode, other.SilenceMode) &&
        EqualityComparer<bool>.Default.Equals(LockoutEnable, other.LockoutEnable) &&
        EqualityComparer<bool>.Default.Equals(EBlockChanged, other.EBlockChanged) &&
        EqualityComparer<byte>.Default.Equals(EBlock, other.EBlock) &&
        EqualityComparer<byte>.Default.Equals(Brightness, other.Brightness) &&
        EqualityComparer<byte>.Default.Equals(Relay1Mode, other.Relay1Mode) &&
        EqualityComparer<byte>.Default.Equals(Relay2Mode, other.Relay2Mode);

    /// <summary>
    /// The with-expressions use this copy constructor. It copies all seven backing fields without
    /// going through the init setters.
    /// </summary>
    protected RubezhSuPpd01(RubezhSuPpd01 original) : base(original)
    {
        silenceMode = original.silenceMode;
        lockoutEnable = original.lockoutEnable;
        eblockChanged = original.eblockChanged;
        eblock = original.eblock;
        brightness = original.brightness;
        relay1Mode = original.relay1Mode;
        relay2Mode = original.relay2Mode;
    }
}
