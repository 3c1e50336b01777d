/*
 * Exposes the functions of the native deamap64.dll library through IDeaMapHandler, with one public
 * method for each private static extern declaration. Each public method forwards its arguments to
 * its import and returns the native uint result as is; Operation alone converts an argument first,
 * narrowing its int zone id to ushort. Any managed exception raised by a call, such as a failure
 * to load the library or find an entry point, is logged with its message, inner exception and
 * stack trace and turned into the return value 1. The instance holds only the logger, and the
 * imports are static, so every instance reaches the same native functions.
 */
using System.Runtime.InteropServices;

using dralaria.driver.dea_security_fusion.module.impl.Enums;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.impl.DeaMap;

/// <summary>
/// Has no state besides the logger; query results reach the caller only through ref structs and
/// returned codes.
/// </summary>
public class DeaMapHandler : IDeaMapHandler
{
    /// <summary>
    /// The runtime resolves this file name when the first extern call runs; if it cannot be loaded,
    /// that call throws and the wrapper returns 1.
    /// </summary>
    private const string DllName = "deamap64.dll";

    /// <summary>
    /// Receives the error text written by every catch block below.
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// Every import uses the Cdecl convention and names its entry point; string arguments use the
    /// default DllImport string marshalling, and each function reports its outcome as a uint.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapInit")]
    private static extern uint DeaMapInit(ushort Port, string MyNetName, string MyNetPsw);

    /// <summary>
    /// Takes the three DeaMapInit values plus DDimAdd, DDimPort, MyDeaNetAdd and a float
    /// UpdatePeriod.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapInitExt")]
    private static extern uint DeaMapInitExt(ushort MyPort, string MyNetName, string MyNetPsw, string DDimAdd, ushort DDimPort, string MyDeaNetAdd, float UpdatePeriod);

    /// <summary>
    /// The order is id, address, port, name, password; the same order is used by
    /// DeaMapAddTcpServer.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapAddServer")]
    private static extern uint DeaMapAddServer(ushort Id, string Add, ushort Port, string Name, string Psw);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapDeleteServer")]
    private static extern uint DeaMapDeleteServer(ushort Id);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapClose")]
    private static extern uint DeaMapClose();

    /// <summary>
    /// The enum crosses as its underlying int, so dzmStandby reaches the native side as 3.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapSetZoneModality")]
    private static extern uint DeaMapSetZoneModality(ushort ServerId, ushort ZoneId, TDeaMapZoneMode Mode);

    /// <summary>
    /// Sig contains a string inside its nested zone status, so it is not blittable and the
    /// marshaller copies it to native memory and back instead of pinning it.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetSignal")]
    private static extern uint DeaMapGetSignal(ref TDeaMapSignal Sig);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapHaveSignals")]
    private static extern uint DeaMapHaveSignals();

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetAreaInfo")]
    private static extern uint DeaMapGetAreaInfo(ushort ServerId, ushort Area, ref TDeaMapAreaSectInfo Info);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetSectInfo")]
    private static extern uint DeaMapGetSectInfo(ushort ServerId, ushort Sect, ref TDeaMapAreaSectInfo Info);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetZoneStatus")]
    private static extern uint DeaMapGetZoneStatus(ushort ServerId, ushort ZoneIndex, ref TDeaMapZoneStatus Info);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetServerState")]
    private static extern uint DeaMapGetServerState(ushort ServerId, ref TDeaMapServerState Info);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetServerStat")]
    private static extern uint DeaMapGetServerStat(ushort ServerId, ref TDeaMapServerStats Stats);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapResetAllStats")]
    private static extern uint DeaMapResetAllStats();

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapResetStats")]
    private static extern uint DeaMapResetStats(ushort serverId);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetLinksStatus")]
    private static extern uint DeaMapGetLinksStatus();

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapRefresh")]
    private static extern uint DeaMapRefresh();

    /// <summary>
    /// Both par1 and par2 pass through untouched; their meaning depends on the chosen operation.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapOperation")]
    private static extern uint DeaMapOperation(ushort serverId, ushort zoneId, TDeaMapOperations op, uint par1, uint par2);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapTestServer")]
    private static extern uint DeaMapTestServer(ushort serverId);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapOpenLog")]
    private static extern uint DeaMapOpenLog(string fileName);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapCloseLog")]
    private static extern uint DeaMapCloseLog();

    /// <summary>
    /// ipAdd is a raw pointer handed through as is; the caller owns that memory and its size.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapGetServerIpAdd")]
    private static extern uint DeaMapGetServerIpAdd(ushort serverId, IntPtr ipAdd);

    /// <summary>
    /// Same parameter list as DeaMapAddServer, under a separate entry point.
    /// </summary>
    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeaMapAddTcpServer")]
    private static extern uint DeaMapAddTcpServer(ushort id, string add, ushort port, string name, string psw);

    /// <summary>
    /// Stores the logger that every wrapper uses when a native call throws.
    /// </summary>
    public DeaMapHandler(ILogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Pattern shared by every wrapper below: return the native result unchanged, or log and return
    /// 1 when the call throws.
    /// </summary>
    public uint Init(ushort port, string netName, string netPsw)
    {
        try
        {
            return DeaMapInit(port, netName, netPsw);
        }
        catch (Exception e)
        {
            // The inner exception is interpolated with its ToString and shows as empty text when
            // it is null.
            _logger.LogError($"Init error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            // 1 is not DEA_MAP_OPOK (0), so a caller testing for 0 treats a thrown call as failed,
            // but cannot tell it apart from a native return of 1.
            return 1;
        }
    }

    /// <summary>
    /// All seven values go straight through; updatePeriod stays a float and is marshalled as a
    /// 4-byte single.
    /// </summary>
    public uint InitExt(ushort myPort, string myNetName, string myNetPsw, string dDimAdd, ushort dDimPort, string myDeaNetAdd, float updatePeriod)
    {
        try
        {
            return DeaMapInitExt(myPort, myNetName, myNetPsw, dDimAdd, dDimPort, myDeaNetAdd, updatePeriod);
        }
        catch (Exception e)
        {
            _logger.LogError($"InitExt error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// No argument is checked here, so an empty or null string reaches the library as given.
    /// </summary>
    public uint AddServer(ushort id, string add, ushort port, string name, string psw)
    {
        try
        {
            return DeaMapAddServer(id, add, port, name, psw);
        }
        catch (Exception e)
        {
            _logger.LogError($"AddServer error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Uses the same ushort id that AddServer registered.
    /// </summary>
    public uint DeleteServer(ushort id)
    {
        try
        {
            return DeaMapDeleteServer(id);
        }
        catch (Exception e)
        {
            _logger.LogError($"DeleteServer error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Only managed exceptions are caught, so a native close that fails is seen solely through its
    /// returned code.
    /// </summary>
    public uint Close()
    {
        try
        {
            return DeaMapClose();
        }
        catch (Exception e)
        {
            _logger.LogError($"Close error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// serverId and zoneId are passed unchanged along with the mode value.
    /// </summary>
    public uint SetZoneModality(ushort serverId, ushort zoneId, TDeaMapZoneMode mode)
    {
        try
        {
            return DeaMapSetZoneModality(serverId, zoneId, mode);
        }
        catch (Exception e)
        {
            _logger.LogError($"SetZoneModality error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// The caller supplies its own TDeaMapSignal and reads the result from it after the call.
    /// </summary>
    public uint GetSignal(ref TDeaMapSignal signal)
    {
        try
        {
            return DeaMapGetSignal(ref signal);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetSignal error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Takes no arguments; its uint result is returned unchanged, and the catch path also yields 1.
    /// </summary>
    public uint HaveSignals()
    {
        try
        {
            return DeaMapHaveSignals();
        }
        catch (Exception e)
        {
            _logger.LogError($"HaveSignals error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Area and sector queries share TDeaMapAreaSectInfo, whose 128-element Links array is
    /// marshalled by value inside it.
    /// </summary>
    public uint GetAreaInfo(ushort serverId, ushort area, ref TDeaMapAreaSectInfo info)
    {
        try
        {
            return DeaMapGetAreaInfo(serverId, area, ref info);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetAreaInfo error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Same shape as GetAreaInfo, but keyed by sect and routed to DeaMapGetSectInfo.
    /// </summary>
    public uint GetSectInfo(ushort serverId, ushort sect, ref TDeaMapAreaSectInfo info)
    {
        try
        {
            return DeaMapGetSectInfo(serverId, sect, ref info);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetSectInfo error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// zoneIndex selects a zone on serverId; info is filled through ref.
    /// </summary>
    public uint GetZoneStatus(ushort serverId, ushort zoneIndex, ref TDeaMapZoneStatus info)
    {
        try
        {
            return DeaMapGetZoneStatus(serverId, zoneIndex, ref info);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetZoneStatus error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Fills a 120-byte TDeaMapServerState through ref.
    /// </summary>
    public uint GetServerState(ushort serverId, ref TDeaMapServerState info)
    {
        try
        {
            return DeaMapGetServerState(serverId, ref info);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetServerState error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// The public name differs from the native DeaMapGetServerStat, and the log text uses the
    /// shorter native-style name.
    /// </summary>
    public uint GetServerStatistics(ushort serverId, ref TDeaMapServerStats stats)
    {
        try
        {
            return DeaMapGetServerStat(serverId, ref stats);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetServerStat error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Takes no server id, whereas ResetServerStatistics targets a single serverId.
    /// </summary>
    public uint ResetAllStatistics()
    {
        try
        {
            return DeaMapResetAllStats();
        }
        catch (Exception e)
        {
            _logger.LogError($"ResetAllStats error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    public uint ResetServerStatistics(ushort serverId)
    {
        try
        {
            return DeaMapResetStats(serverId);
        }
        catch (Exception e)
        {
            _logger.LogError($"ResetStats error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Takes no server id; the uint result is returned unchanged.
    /// </summary>
    public uint GetLinksStatus()
    {
        try
        {
            return DeaMapGetLinksStatus();
        }
        catch (Exception e)
        {
            _logger.LogError($"GetLinksStatus error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Forwards to DeaMapRefresh with no arguments.
    /// </summary>
    public uint Refresh()
    {
        try
        {
            return DeaMapRefresh();
        }
        catch (Exception e)
        {
            _logger.LogError($"Refresh error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// The only wrapper whose parameter type differs from its import: zoneId arrives as an int.
    /// </summary>
    public uint Operation(ushort serverId, int zoneId, TDeaMapOperations op, uint par1, uint par2)
    {
        try
        {
            // In the default unchecked context the cast wraps out-of-range ids: 65536 becomes 0
            // and -1 becomes 65535.
            return DeaMapOperation(serverId, (ushort)zoneId, op, par1, par2);
        }
        catch (Exception e)
        {
            _logger.LogError($"Operation error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// serverId is passed straight through to DeaMapTestServer.
    /// </summary>
    public uint TestServer(ushort serverId)
    {
        try
        {
            return DeaMapTestServer(serverId);
        }
        catch (Exception e)
        {
            _logger.LogError($"TestServer error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// A null fileName is passed on to the native side, not replaced.
    /// </summary>
    public uint OpenLog(string fileName)
    {
        try
        {
            return DeaMapOpenLog(fileName);
        }
        catch (Exception e)
        {
            _logger.LogError($"OpenLog error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Pairs with OpenLog; nothing in this class records whether a log is open.
    /// </summary>
    public uint CloseLog()
    {
        try
        {
            return DeaMapCloseLog();
        }
        catch (Exception e)
        {
            _logger.LogError($"CloseLog error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// The pointer is neither checked nor freed here; its lifetime stays with the caller.
    /// </summary>
    public uint GetServerIpAdd(ushort serverId, IntPtr ipAdd)
    {
        try
        {
            return DeaMapGetServerIpAdd(serverId, ipAdd);
        }
        catch (Exception e)
        {
            _logger.LogError($"GetServerIpAdd error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }

    /// <summary>
    /// Mirrors AddServer argument for argument, but calls DeaMapAddTcpServer.
    /// </summary>
    public uint AddTcpServer(ushort id, string add, ushort port, string name, string psw)
    {
        try
        {
            return DeaMapAddTcpServer(id, add, port, name, psw);
        }
        catch (Exception e)
        {
            _logger.LogError($"AddTcpServer error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            return 1;
        }
    }
}
