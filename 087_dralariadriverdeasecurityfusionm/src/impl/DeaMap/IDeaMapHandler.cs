/*
 * Contract for the native map calls, implemented by DeaMapHandler: each member returns a uint
 * result code, and query members take a struct by ref to receive data. Callers that depend on this
 * interface rather than on the class can be given another implementation in place of the native
 * one.
 */
using dralaria.driver.dea_security_fusion.module.impl.Enums;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

public interface IDeaMapHandler
{
    uint AddServer(ushort id, string add, ushort port, string name, string psw);
    uint AddTcpServer(ushort id, string add, ushort port, string name, string psw);
    uint Close();
    uint CloseLog();
    uint DeleteServer(ushort id);
    uint GetAreaInfo(ushort serverId, ushort area, ref TDeaMapAreaSectInfo info);
    uint GetLinksStatus();
    uint GetSectInfo(ushort serverId, ushort sect, ref TDeaMapAreaSectInfo info);
    uint GetServerIpAdd(ushort serverId, IntPtr ipAdd);
    uint GetServerStatistics(ushort serverId, ref TDeaMapServerStats stats);
    uint GetServerState(ushort serverId, ref TDeaMapServerState info);
    uint GetSignal(ref TDeaMapSignal signal);
    uint GetZoneStatus(ushort serverId, ushort zoneIndex, ref TDeaMapZoneStatus info);
    uint HaveSignals();
    uint Init(ushort port, string netName, string netPsw);
    uint InitExt(ushort myPort, string myNetName, string myNetPsw, string dDimAdd, ushort dDimPort, string myDeaNetAdd, float updatePeriod);
    uint OpenLog(string fileName);
    /// <summary>
    /// zoneId is an int, unlike the ushort ids elsewhere; DeaMapHandler narrows it before the
    /// native call.
    /// </summary>
    uint Operation(ushort serverId, int zoneId, TDeaMapOperations op, uint par1, uint par2);
    uint Refresh();
    uint ResetAllStatistics();
    uint ResetServerStatistics(ushort serverId);
    uint SetZoneModality(ushort serverId, ushort zoneId, TDeaMapZoneMode mode);
    uint TestServer(ushort serverId);
}
