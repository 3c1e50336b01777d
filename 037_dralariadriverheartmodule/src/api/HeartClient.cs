/*
 * Wraps a native TCP session to devices driven through the HeartKernal library. OpenConnection
 * gets a session handle from the native side and stores it, and each device call passes that
 * handle plus a terminal or module number to the matching native export. The handle is the only
 * connection state: -1 means none, and any value above zero counts as connected. Device calls pass
 * the stored handle as it stands, so OpenConnection has to come first. Dispose closes an open
 * session, and after that the operation methods throw ObjectDisposedException.
 */
using System.Runtime.InteropServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models;
using dralaria.driver.heart.module.models.third;

namespace dralaria.driver.heart.module.api;

public class HeartClient : IHeartClient
{
    private readonly ConnectionSettings _connectionSettings;
    private readonly HeartOptions _options;

    private bool _disposed;
    /// <summary>
    /// Starts at -1 and is reset to -1 after a successful close. A zero or negative result from
    /// SDK_TcpOpen is stored as well, which leaves IsConnected false, so the next OpenConnection
    /// tries again.
    /// </summary>
    private long _tcpSessionId;    

    private const string DllName = "HeartKernal.dll";
    private const CallingConvention CC = CallingConvention.Cdecl;
    private const CharSet CS = CharSet.Ansi;
    /// <summary>
    /// Best-fit mapping is off and ThrowOnUnmappableChar is on, so a string character with no ANSI
    /// equivalent raises an exception instead of being silently replaced.
    /// </summary>
    private const bool BestFit = false;
    private const bool ThrowOnUnmappable = true;

    public bool IsConnected => _tcpSessionId > 0;

    public HeartClient(ConnectionSettings connectionSettings, HeartOptions options)
    {
        _connectionSettings = connectionSettings;
        _options = options;
        _tcpSessionId = -1;
    }

    public double OpenConnection()
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // An open session is reused rather than a second one being opened. The long handle is
        // returned widened to double.
        if (_tcpSessionId > 0) return _tcpSessionId;

        _tcpSessionId = SDK_TcpOpen(_connectionSettings.Ip, _connectionSettings.Port);
        return _tcpSessionId;
    }

    public StructModuleType GetModuleType(byte moduleNumber, int timeoutSec)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // The timeoutSec argument is ignored; the timeout always comes from options, in
        // seconds.
        return SDK_HA6535A_GetModuleType(_tcpSessionId, moduleNumber, (int)_options.Timeout.TotalSeconds);
    }

    public int PingTerminal(byte terminalNo, int timeoutSec)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // The native record count is returned as the ping result. The timeout again comes from
        // options, not from timeoutSec.
        return SDK_HA6535A_GetRecordCount(_tcpSessionId, terminalNo, (int)_options.Timeout.TotalSeconds);
    }

    public double SynchronizeDateTime(byte terminalNo = 1, int timeoutSec = 5)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // Local time as twelve digits, two each for year, month, day, hour, minute and second.
        var DateTime = System.DateTime.Now.ToString("yyMMddHHmmss");
        return SDK_HA6535A_SynchronizeDateTime(_tcpSessionId, terminalNo, (int)_options.Timeout.TotalSeconds, DateTime);
    }

    public double ControllDoor(byte moduleNumber, int command)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        return SDK_HA6535A_SetDoorStatus(_tcpSessionId, moduleNumber, (int)_options.Timeout.TotalSeconds, command);
    }

    public double AddAccessCard(byte moduleNumber, structAccessCard card)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // Passed by reference so the native side reads the struct in place. It works on this
        // method's own copy, because the card arrived by value.
        return SDK_HA6535A_AddAccessCard(_tcpSessionId, moduleNumber, (int)_options.Timeout.TotalSeconds, ref card);
    }

    public double DeleteAccessCard(byte moduleNumber, string card)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        return SDK_HA6535A_DeleteAccessCard(_tcpSessionId, moduleNumber, (int)_options.Timeout.TotalSeconds, card);
    }

    public bool CloseConnection()
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        // No native call is made when no session is open.
        if (_tcpSessionId <= 0) return false;

        // The native close reports success with 1. On any other result the handle is kept, so
        // IsConnected stays true and a later close can retry.
        if (SDK_TcpClose(_tcpSessionId) != 1) return false;

        _tcpSessionId = -1;
        return true;
    }

    public void Dispose()
    {
        if (!_disposed)
        {
            // A failed close does not stop disposal; the disposed flag is set either way.
            if (_tcpSessionId > 0)
                CloseConnection();

            _disposed = true;
        }

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Exports are bound by exact name with the cdecl convention. SDK_TcpClose is private, so
    /// closing only goes through CloseConnection.
    /// </summary>
    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_TcpOpen")]
    public static extern long SDK_TcpOpen(string IpAddress, ushort PortNo);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_TcpClose")]
    static extern int SDK_TcpClose(long TcpSessionID);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_GetModuleType")]
    public static extern StructModuleType SDK_HA6535A_GetModuleType(long tcpHandle, byte terminalNo, int timeoutSec);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_SynchronizeDateTime")]
    public static extern int SDK_HA6535A_SynchronizeDateTime(long TcpHandle, Byte TerminalNo, Int32 TimeoutSec, string DateTime);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_SetDoorStatus")]
    public static extern int SDK_HA6535A_SetDoorStatus(long TcpHandle, byte TerminalNo, Int32 TimeoutSec, int DoorStatus);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_AddAccessCard")]
    public static extern int SDK_HA6535A_AddAccessCard(long TcpHandle, byte TerminalNo, Int32 TimeoutSec, ref structAccessCard stAcsCard);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_GetRecordCount")]
    public static extern int SDK_HA6535A_GetRecordCount(long TcpHandle, byte TerminalNo, Int32 TimeoutSec);

    [DllImport(DllName, CallingConvention = CC, CharSet = CS, ThrowOnUnmappableChar = true, BestFitMapping = BestFit, ExactSpelling = true, EntryPoint = "SDK_HA6535A_DeleteAccessCard")]
    public static extern int SDK_HA6535A_DeleteAccessCard(long TcpHandle, byte TerminalNo, Int32 TimeoutSec, string CardNo);
}
