/*
 * A packed zone record, returned by GetZoneStatus and nested inside TDeaMapSignal.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapZoneStatus
{
    public ushort ServerId;
    public ushort ZoneId;
    public ushort Mode;
    public ushort State;

    /// <summary>
    /// Under the default ANSI char set, 61 bytes hold 60 characters plus a terminator; longer
    /// managed strings are cut when copied to native memory.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
    public string Name;

    /// <summary>
    /// Starts at offset 70, after one pad byte that follows Name; the struct totals 84 bytes.
    /// </summary>
    public ushort PartNumber;
    public ushort BoardIndex;
    public ushort Line;
    public ushort Alarms;
    public ushort Tampers;
    public ushort Fails;
    public byte AlarmThreshold;
    public byte SecLevel;
}
