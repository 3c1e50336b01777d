using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The NCLB01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuNclb01 : RubezhSu
{
    public byte FrameSize { get; init; }
    public byte EMemBlock { get; init; }
    public byte LbVersion { get; init; }
    public byte FrameHalf { get; init; }

    public RubezhSuNclb01() { }

    protected RubezhSuNclb01(byte[] data) : base(data)
    {
        FrameSize = data[6];
        EMemBlock = data[7];
        LbVersion = data[8];
        FrameHalf = data[9];
    }

    public static bool TryParse(byte[] data, out RubezhSuNclb01 dto)
    {
        dto = data.Length < 10 ? null! : new RubezhSuNclb01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(FrameSize);
        raw.Add(EMemBlock);
        raw.Add(LbVersion);
        raw.Add(FrameHalf);
        return raw;
    }
}
