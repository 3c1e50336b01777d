using System.Net;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The SKU01 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), four for the address.
/// </summary>
public record RubezhSuSku01 : RubezhSu
{
    public byte Function1 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte Function2 { get; init; }
    public byte Function2RsNumber { get; init; }
    public IPAddress Ip { get; init; } = IPAddress.Any;

    public RubezhSuSku01() { }

    protected RubezhSuSku01(byte[] data) : base(data)
    {
        Function1 = data[6];
        Function1RsNumber = data[7];
        Function2 = data[8];
        Function2RsNumber = data[9];
        Ip = new IPAddress(data[10..14]);
    }

    public static bool TryParse(byte[] data, out RubezhSuSku01 dto)
    {
        dto = data.Length < 14 ? null! : new RubezhSuSku01(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(Function1);
        raw.Add(Function1RsNumber);
        raw.Add(Function2);
        raw.Add(Function2RsNumber);
        raw.AddRange(RubezhBitConverter.GetBytes(Ip));
        return raw;
    }
}
