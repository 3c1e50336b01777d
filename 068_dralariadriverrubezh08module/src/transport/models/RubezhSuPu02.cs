using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The PU02 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuPu02 : RubezhSu
{
    public byte BacklightMode { get; init; }
    public byte OperatorMode { get; init; }
    public byte RConsole { get; init; }
    public byte ZoneListOnRights { get; init; }
    public byte OnlyTcoAlarm { get; init; }

    public RubezhSuPu02() { }

    protected RubezhSuPu02(byte[] data) : base(data)
    {
        BacklightMode = data[6];
        OperatorMode = data[7];
        RConsole = data[8];
        ZoneListOnRights = data[9];
        OnlyTcoAlarm = data[10];
    }

    public static bool TryParse(byte[] data, out RubezhSuPu02 dto)
    {
        dto = data.Length < 11 ? null! : new RubezhSuPu02(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(BacklightMode);
        raw.Add(OperatorMode);
        raw.Add(RConsole);
        raw.Add(ZoneListOnRights);
        raw.Add(OnlyTcoAlarm);
        return raw;
    }
}
