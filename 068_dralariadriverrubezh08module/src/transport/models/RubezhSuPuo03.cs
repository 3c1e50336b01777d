/*
 * Holds one PUO03 device's settings and converts them both ways. The protected constructor reads
 * fourteen bytes at indexes 6 to 19 after the base part, and TryParse checks the length first.
 * GetRaw appends the same fields in the same order after the base bytes. Three of the bytes are
 * flags, read as true when nonzero and written back as 1 or 0.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The PUO03 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuPuo03 : RubezhSu
{
    public byte WorkMode { get; init; }
    public byte BacklightMode { get; init; }
    public bool ZoneListDisable { get; init; }
    public bool DisplayAlarmMsg { get; init; }
    public bool WithoutMenu { get; init; }
    public byte ZoneStatus { get; init; }
    /// <summary>
    /// Each function button is followed directly by its number, so buttons and numbers alternate in
    /// the byte layout. The CRD02 and CRD02K records instead list all functions first.
    /// </summary>
    public byte FunctionButton1 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte FunctionButton2 { get; init; }
    public byte Function2RsNumber { get; init; }
    public byte FunctionButton3 { get; init; }
    public byte Function3RsNumber { get; init; }
    public byte FunctionButton4 { get; init; }
    public byte Function4RsNumber { get; init; }

    public RubezhSuPuo03() { }

    protected RubezhSuPuo03(byte[] data) : base(data)
    {
        WorkMode = data[6];
        BacklightMode = data[7];
        ZoneListDisable = data[8] != 0;
        DisplayAlarmMsg = data[9] != 0;
        WithoutMenu = data[10] != 0;
        ZoneStatus = data[11];
        FunctionButton1 = data[12];
        Function1RsNumber = data[13];
        FunctionButton2 = data[14];
        Function2RsNumber = data[15];
        FunctionButton3 = data[16];
        Function3RsNumber = data[17];
        FunctionButton4 = data[18];
        Function4RsNumber = data[19];
    }

    public static bool TryParse(byte[] data, out RubezhSuPuo03 dto)
    {
        // Index 19 is the last byte read, so 20 bytes is the minimum; shorter input yields null
        // and false.
        dto = data.Length < 20 ? null! : new RubezhSuPuo03(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(WorkMode);
        raw.Add(BacklightMode);
        raw.Add((byte)(ZoneListDisable ? 1 : 0));
        raw.Add((byte)(DisplayAlarmMsg ? 1 : 0));
        raw.Add((byte)(WithoutMenu ? 1 : 0));
        raw.Add(ZoneStatus);
        raw.Add(FunctionButton1);
        raw.Add(Function1RsNumber);
        raw.Add(FunctionButton2);
        raw.Add(Function2RsNumber);
        raw.Add(FunctionButton3);
        raw.Add(Function3RsNumber);
        raw.Add(FunctionButton4);
        raw.Add(Function4RsNumber);
        return raw;
    }
}
