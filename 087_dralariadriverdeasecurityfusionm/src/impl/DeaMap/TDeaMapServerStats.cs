/*
 * A packed statistics block filled by GetServerStatistics.
 */
using System.Runtime.InteropServices;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct TDeaMapServerStats
{
    public ushort Link;
    public ushort ErOk;
    public ushort AcqDone;
    public uint SecLev;
    /// <summary>
    /// Embedded by value, 32 bytes from offset 10, so the whole struct is 50 bytes.
    /// </summary>
    public TDeaMapSocketStats SocketStats;
    public uint MaxTime;
    public uint MinTime;
}
