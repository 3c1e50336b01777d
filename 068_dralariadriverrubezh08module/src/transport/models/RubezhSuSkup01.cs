using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The SKUP01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuSkup01 : RubezhSu
{
    public byte OutsNumber { get; init; }
    public bool OutRunCheckingDisable { get; init; }
    public byte ItemNumber { get; init; }
    public bool WeightSensorDisable { get; init; }
    public ushort RelatedAsptId { get; init; }

    public RubezhSuSkup01() { }

    protected RubezhSuSkup01(byte[] data) : base(data)
    {
        OutsNumber = data[6];
        OutRunCheckingDisable = data[7] != 0;
        ItemNumber = data[8];
        WeightSensorDisable = data[9] != 0;
        RelatedAsptId = RubezhBitConverter.ToUInt16(data, 10);
    }

    public static bool TryParse(byte[] data, out RubezhSuSkup01 dto)
    {
        dto = data.Length < 12 ? null! : new RubezhSuSkup01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(OutsNumber);
        raw.Add((byte)(OutRunCheckingDisable ? 1 : 0));
        raw.Add(ItemNumber);
        raw.Add((byte)(WeightSensorDisable ? 1 : 0));
        raw.AddRange(RubezhBitConverter.GetBytes(RelatedAsptId));
        return raw;
    }
}
