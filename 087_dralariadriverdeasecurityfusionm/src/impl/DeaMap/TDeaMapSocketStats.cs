/*
 * Eight uint counters, 32 bytes in all, embedded by value inside TDeaMapServerStats.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapSocketStats
{
    public uint TxBytes;
    public uint RxBytes;
    public uint TxMsgs;
    public uint RxOkMsgs;
    public uint RxBadMsgs;
    /// <summary>
    /// With sequential layout only the field's position counts natively, not its spelling.
    /// </summary>
    public uint Retrays;
    public uint MaxTime;
    public uint MinTime;
}
