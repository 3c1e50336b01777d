// Stand-in for AxxOpcRcw (see 061_AxxOpcRcw.csproj): the results and codes of reads, writes and data changes.
namespace AxxOpcRcw.Misc;

/// <summary>
/// An OPC result code: 0 is success, the others the HRESULTs the stand-in gives.
/// </summary>
public enum Error
{
    Ok = 0,
    E_FAIL = unchecked((int)0x80004005),
    E_UNKNOWNITEMID = unchecked((int)0xC0040007),
    E_BADTYPE = unchecked((int)0xC0040004),
    E_BADRIGHTS = unchecked((int)0xC0040006),
}

/// <summary>
/// The quality of a value (192 good, 0 bad).
/// </summary>
public sealed record Status(int Quality)
{
    public bool IsGood => Quality >= 192;
}

public sealed record ReadResult(object? Value, Error Error);

public sealed record ValueData(object? Value, DateTime Timestamp, Status Status, Error Error);
