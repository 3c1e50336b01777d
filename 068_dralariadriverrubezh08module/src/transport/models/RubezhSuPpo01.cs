using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The PPO01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuPpo01 : RubezhSu
{
    public bool AdditionalPpo { get; init; }
    public bool FullTmCodeEnable { get; init; }
    public ushort RelatedAsptId { get; init; }
    public byte RelayMode { get; init; }

    public RubezhSuPpo01() { }

    protected RubezhSuPpo01(byte[] data) : base(data)
    {
        AdditionalPpo = data[6] != 0;
        FullTmCodeEnable = data[7] != 0;
        RelatedAsptId = RubezhBitConverter.ToUInt16(data, 8);
        RelayMode = data[10];
    }

    public static bool TryParse(byte[] data, out RubezhSuPpo01 dto)
    {
        dto = data.Length < 11 ? null! : new RubezhSuPpo01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add((byte)(AdditionalPpo ? 1 : 0));
        raw.Add((byte)(FullTmCodeEnable ? 1 : 0));
        raw.AddRange(RubezhBitConverter.GetBytes(RelatedAsptId));
        raw.Add(RelayMode);
        return raw;
    }
}
