using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The SKASH device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuSkash : RubezhSu
{
    public bool BreakLineReg { get; init; }
    public byte RelayControl { get; init; }

    public RubezhSuSkash() { }

    protected RubezhSuSkash(byte[] data) : base(data)
    {
        BreakLineReg = data[6] != 0;
        RelayControl = data[7];
    }

    public static bool TryParse(byte[] data, out RubezhSuSkash dto)
    {
        dto = data.Length < 8 ? null! : new RubezhSuSkash(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add((byte)(BreakLineReg ? 1 : 0));
        raw.Add(RelayControl);
        return raw;
    }
}
