/*
 * Holds one CRD02 device's settings and converts them both ways. The protected byte-array
 * constructor fills the properties from fixed indexes 6 to 20 after the base constructor has taken
 * its part. TryParse checks the length before that constructor runs. GetRaw appends the same
 * fields in the same order after the base bytes. Bool properties read any nonzero byte as true and
 * write back 1 or 0, so a stored 0x05 comes back as 1 after a round trip.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The CRD02 device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuCrd02 : RubezhSu
{
    public byte Function1 { get; init; }
    public byte Function2 { get; init; }
    public byte Function3 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte Function2RsNumber { get; init; }
    public byte Function3RsNumber { get; init; }
    public byte IndicationMode { get; init; }
    public bool LockType { get; init; }
    public byte AutoLockOff { get; init; }
    public byte DoorSensorType { get; init; }
    public byte ExitButtonType { get; init; }
    public bool BurglaryDisable { get; init; }
    public bool StandaloneModeAccessDisable { get; init; }
    public byte LockTime { get; init; }
    public byte DoorTime { get; init; }

    /// <summary>
    /// Leaves every field at zero or false, so a record built with an initializer writes zero bytes
    /// for anything not set.
    /// </summary>
    public RubezhSuCrd02() { }

    protected RubezhSuCrd02(byte[] data) : base(data)
    {
        Function1 = data[6];
        Function2 = data[7];
        Function3 = data[8];
        Function1RsNumber = data[9];
        Function2RsNumber = data[10];
        Function3RsNumber = data[11];
        IndicationMode = data[12];
        LockType = data[13] != 0;
        AutoLockOff = data[14];
        DoorSensorType = data[15];
        ExitButtonType = data[16];
        BurglaryDisable = data[17] != 0;
        StandaloneModeAccessDisable = data[18] != 0;
        LockTime = data[19];
        DoorTime = data[20];
    }

    public static bool TryParse(byte[] data, out RubezhSuCrd02 dto)
    {
        // The last own field sits at index 20, so 21 bytes is the minimum. Shorter input yields
        // null and false, and bytes past index 20 are ignored.
        dto = data.Length < 21 ? null! : new RubezhSuCrd02(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(Function1);
        raw.Add(Function2);
        raw.Add(Function3);
        raw.Add(Function1RsNumber);
        raw.Add(Function2RsNumber);
        raw.Add(Function3RsNumber);
        raw.Add(IndicationMode);
        raw.Add((byte)(LockType ? 1 : 0));
        raw.Add(AutoLockOff);
        raw.Add(DoorSensorType);
        raw.Add(ExitButtonType);
        raw.Add((byte)(BurglaryDisable ? 1 : 0));
        raw.Add((byte)(StandaloneModeAccessDisable ? 1 : 0));
        raw.Add(LockTime);
        raw.Add(DoorTime);
        return raw;
    }
}
