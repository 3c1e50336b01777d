/*
 * Holds one R020 device's settings and converts them both ways. The protected constructor reads
 * seven bytes at indexes 6 to 12 after the base part, and TryParse checks the length first. GetRaw
 * appends the same fields in the same order after the base bytes.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The R020 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuR020 : RubezhSu
{
    public bool EBlockChanged { get; init; }
    public bool UserConfigLoad { get; init; }
    public byte EBlock { get; init; }
    public byte Function1 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte Function2 { get; init; }
    public byte Function2RsNumber { get; init; }

    public RubezhSuR020() { }

    protected RubezhSuR020(byte[] data) : base(data)
    {
        // The two flags come first, at 6 and 7. Any nonzero byte becomes true, and GetRaw writes
        // it back as 1.
        EBlockChanged = data[6] != 0;
        UserConfigLoad = data[7] != 0;
        EBlock = data[8];
        Function1 = data[9];
        Function1RsNumber = data[10];
        Function2 = data[11];
        Function2RsNumber = data[12];
    }

    public static bool TryParse(byte[] data, out RubezhSuR020 dto)
    {
        // 13 bytes is the minimum, one past index 12.
        dto = data.Length < 13 ? null! : new RubezhSuR020(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add((byte)(EBlockChanged ? 1 : 0));
        raw.Add((byte)(UserConfigLoad ? 1 : 0));
        raw.Add(EBlock);
        raw.Add(Function1);
        raw.Add(Function1RsNumber);
        raw.Add(Function2);
        raw.Add(Function2RsNumber);
        return raw;
    }
}
