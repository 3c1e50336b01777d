using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The PUO02 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuPuo02 : RubezhSu
{
    public byte WorkMode { get; init; }
    public byte BacklightMode { get; init; }
    public bool ZoneListDisable { get; init; }

    public RubezhSuPuo02() { }

    protected RubezhSuPuo02(byte[] data) : base(data)
    {
        WorkMode = data[6];
        BacklightMode = data[7];
        ZoneListDisable = data[8] != 0;
    }

    public static bool TryParse(byte[] data, out RubezhSuPuo02 dto)
    {
        dto = data.Length < 9 ? null! : new RubezhSuPuo02(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(WorkMode);
        raw.Add(BacklightMode);
        raw.Add((byte)(ZoneListDisable ? 1 : 0));
        return raw;
    }
}
