/*
 * Holds one SKUSK01R device's settings and converts them both ways. The protected constructor
 * reads sixteen bytes at indexes 6 to 21 after the base part, and TryParse checks the length
 * first. GetRaw appends the same fields in the same order after the base bytes. Six function
 * values each sit directly before their number, followed by the lock time and three flags.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// The SKUSK01R device's record: the common header, then its own fields in the order below, one byte
/// each (a flag 0 or 1), two for a number.
/// </summary>
public record RubezhSuSkusk01R : RubezhSu
{
    public byte Function1 { get; init; }
    public byte Function1RsNumber { get; init; }
    public byte Function2 { get; init; }
    public byte Function2RsNumber { get; init; }
    public byte Function3 { get; init; }
    public byte Function3RsNumber { get; init; }
    public byte Function4 { get; init; }
    public byte Function4RsNumber { get; init; }
    public byte Function5 { get; init; }
    public byte Function5RsNumber { get; init; }
    public byte Function6 { get; init; }
    public byte Function6RsNumber { get; init; }
    public byte LockTime { get; init; }
    public bool Relay1OffOnDoorOpen { get; init; }
    public bool OnChangeInputEvent { get; init; }
    public bool DisableAuthorizationError { get; init; }

    public RubezhSuSkusk01R() { }

    protected RubezhSuSkusk01R(byte[] data) : base(data)
    {
        // Function n is read from index 4 + 2n and its number from 5 + 2n, so Function1 uses 6 and
        // 7, and Function6 uses 16 and 17.
        Function1 = data[6];
        Function1RsNumber = data[7];
        Function2 = data[8];
        Function2RsNumber = data[9];
        Function3 = data[10];
        Function3RsNumber = data[11];
        Function4 = data[12];
        Function4RsNumber = data[13];
        Function5 = data[14];
        Function5RsNumber = data[15];
        Function6 = data[16];
        Function6RsNumber = data[17];
        LockTime = data[18];
        // Flags are true for any nonzero byte. GetRaw writes them back as 1 or 0, so the bytes may
        // differ after a round trip while the values do not.
        Relay1OffOnDoorOpen = data[19] != 0;
        OnChangeInputEvent = data[20] != 0;
        DisableAuthorizationError = data[21] != 0;
    }

    public static bool TryParse(byte[] data, out RubezhSuSkusk01R dto)
    {
        // Index 21 is the last byte read, so 22 bytes is the minimum; shorter input yields null
        // and false.
        dto = data.Length < 22 ? null! : new RubezhSuSkusk01R(data);
        return dto is not null;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(base.GetRaw());
        raw.Add(Function1);
        raw.Add(Function1RsNumber);
        raw.Add(Function2);
        raw.Add(Function2RsNumber);
        raw.Add(Function3);
        raw.Add(Function3RsNumber);
        raw.Add(Function4);
        raw.Add(Function4RsNumber);
        raw.Add(Function5);
        raw.Add(Function5RsNumber);
        raw.Add(Function6);
        raw.Add(Function6RsNumber);
        raw.Add(LockTime);
        raw.Add((byte)(Relay1OffOnDoorOpen ? 1 : 0));
        raw.Add((byte)(OnChangeInputEvent ? 1 : 0));
        raw.Add((byte)(DisableAuthorizationError ? 1 : 0));
        return raw;
    }
}
