/*
 * Holds one CRD02K device's settings and converts them both ways. The protected constructor reads
 * nine bytes at indexes 6 to 14 after the base part, and TryParse checks the length first. GetRaw
 * appends the same fields in the same order after the base bytes, so parsing and writing stay
 * mirror images.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The CRD02K device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuCrd02K : RubezhSu
{
    public byte Function1 { get; init; }
    public byte Function2 { get; init; }
    public byte Function3 { get; init; }
    public byte Function4 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte Function2RsNumber { get; init; }
    public byte Function3RsNumber { get; init; }
    public byte Function4RsNumber { get; init; }
    public byte IndicationMode { get; init; }

    public RubezhSuCrd02K() { }

    protected RubezhSuCrd02K(byte[] data) : base(data)
    {
        Function1 = data[6];
        Function2 = data[7];
        Function3 = data[8];
        Function4 = data[9];
        Function1RsNumber = data[10];
        Function2RsNumber = data[11];
        Function3RsNumber = data[12];
        Function4RsNumber = data[13];
        IndicationMode = data[14];
    }

    public static bool TryParse(byte[] data, out RubezhSuCrd02K dto)
    {
        // Index 14 is the last byte read, so at least 15 bytes are needed; anything shorter gives
        // null and false.
        dto = data.Length < 15 ? null! : new RubezhSuCrd02K(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(Function1);
        raw.Add(Function2);
        raw.Add(Function3);
        raw.Add(Function4);
        // All four function values come before the four numbers rather than alternating with them,
        // matching the read order above.
        raw.Add(Function1RsNumber);
        raw.Add(Function2RsNumber);
        raw.Add(Function3RsNumber);
        raw.Add(Function4RsNumber);
        raw.Add(IndicationMode);
        return raw;
    }
}
