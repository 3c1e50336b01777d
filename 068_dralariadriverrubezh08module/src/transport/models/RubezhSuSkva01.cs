/*
 * Holds an eight-byte settings block. TryParse puts the header bytes 0–5 into the RubezhSu base
 * members, and bytes 6 and 7 become Baudrate and SensorCount as raw values with no decoding.
 * GetRaw writes the same bytes back in the same order, and equality, hashing and ToString cover
 * the base members plus these two values.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

using helpers;

public record RubezhSuSkva01 : RubezhSu
{
    private readonly byte baudrate;

    #region член {Baudrate}

    public byte Baudrate
    {
        get => baudrate;
        init => baudrate = value;
    }

    #endregion

    private readonly byte sensorCount;

    #region член {SensorCount}

    public byte SensorCount
    {
        get => sensorCount;
        init => sensorCount = value;
    }

    #endregion

    protected override Type EqualityContract => typeof(RubezhSuSkva01);

    public RubezhSuSkva01()
    {
    }

    protected RubezhSuSkva01(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// The array needs at least eight bytes. A shorter one returns false with a null dto, and
    /// longer input is cut off after index 7.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhSuSkva01? dto)
    {
        if (data.Length < 8)
        {
            dto = null;
            return false;
        }

        dto = new RubezhSuSkva01(data)
        {
            HardwareType = data[00],
            Serial = RubezhBitConverter.ToUInt16(data, startIndex: 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            Baudrate = data[6],
            SensorCount = data[7]
        };
        return true;
    }

    /// <summary>
    /// Mirrors TryParse, writing Baudrate at index 6 and SensorCount at index 7 after the header.
    /// </summary>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> RubezhSuSkva01Raw = new(capacity: 8) { HardwareType };
        RubezhSuSkva01Raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        RubezhSuSkva01Raw.Add(Version);
        RubezhSuSkva01Raw.Add(Subversion);
        RubezhSuSkva01Raw.Add(HardwareFlags);
        RubezhSuSkva01Raw.Add(Baudrate);
        RubezhSuSkva01Raw.Add(SensorCount);
        return RubezhSuSkva01Raw;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        _ = builder.Append("RubezhSuSkva01");
        _ = builder.Append(" { ");
        if (PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("Baudrate = ");
        _ = builder.Append(Baudrate.ToString());
        _ = builder.Append(", SensorCount = ");
        _ = builder.Append(SensorCount.ToString());
        return true;
    }

    /// <summary>
    /// Folds the base hash with Baudrate and then SensorCount, in the same order as Equals.
    /// </summary>
    public override int GetHashCode() =>
        ((base.GetHashCode() * -1521134295) +
           EqualityComparer<byte>.Default.GetHashCode(Baudrate)) * -1521134295
        + EqualityComparer<byte>.Default.GetHashCode(SensorCount);

    /// <summary>
    /// Baudrate and SensorCount are compared only once base.Equals has returned true.
    /// </summary>
    public virtual bool Equals(RubezhSuSkva01? other) =>
        ((object)this == other) ||
        base.Equals(other) &&
        EqualityComparer<byte>.Default.Equals(Baudrate, other.Baudrate) &&
        EqualityComparer<byte>.Default.Equals(SensorCount, other.SensorCount);

    /// <summary>
    /// Record with-expressions use this copy constructor, which copies both backing fields.
    /// </summary>
    protected RubezhSuSkva01(RubezhSuSkva01 original) : base(original)
    {
        baudrate = original.baudrate;
        sensorCount = original.sensorCount;
    }
}
