using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The NCTRAIN01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuNcTrain01 : RubezhSu
{
    public byte Train1Type { get; init; }
    public byte Train2Type { get; init; }
    public byte Train3Type { get; init; }
    public byte Train4Type { get; init; }

    public RubezhSuNcTrain01() { }

    protected RubezhSuNcTrain01(byte[] data) : base(data)
    {
        Train1Type = data[6];
        Train2Type = data[7];
        Train3Type = data[8];
        Train4Type = data[9];
    }

    public static bool TryParse(byte[] data, out RubezhSuNcTrain01 dto)
    {
        dto = data.Length < 10 ? null! : new RubezhSuNcTrain01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(Train1Type);
        raw.Add(Train2Type);
        raw.Add(Train3Type);
        raw.Add(Train4Type);
        return raw;
    }
}
