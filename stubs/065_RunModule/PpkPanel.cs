// Stand-in for the fire and security panel (PPK) that the driver 065_RunModule reaches over TCP.
// Written from what the driver sends and parses. A request is B6 49, the device type, the serial,
// the length, the command and its data, a CRC-16 (0xA001, start 0xFFFF) over all of these and the
// transaction number; after the third byte each B6 is followed by 0. An answer is B9 46 and the
// same fields, its data the state word, the echoed command, a 16-bit return code and the payload,
// B9 and B6 stuffed alike. The panel keeps its configuration as files (FILE_LIST, READ_FILE,
// CREATE_FILE, REMOVE_FILE), the areas and elements those files name with their statuses (GET_STATUS,
// NEW_STATUS, changed by CONTROL), an event log (GET_EVENTS), its clock (RTC_WORK), the devices on
// its loop (AS_REQUEST) and the users written to it (USER); every command but SYNC needs a login
// with the panel's PIN.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RubiconPanel;

public class PpkPanel
{
    const byte PPK = 34, REQ1 = 0xB6, REQ2 = 0x49, ANS1 = 0xB9, ANS2 = 0x46;
    const byte GET_VERSION = 0x80, GET_STATE = 0x81, RTC_WORK = 0x84, GET_EVENTS = 0x86, CONTROL = 0x87, NEW_STATUS = 0x89,
        GET_STATUS = 0x91, AS_REQUEST = 0x93, USER = 0x94, WIRELESS = 0x95, SYNC = 0xEE,
        FILE_LIST = 0xAA, CREATE_FILE = 0xAB, READ_FILE = 0xAC, REMOVE_FILE = 0xAD;
    const ushort OK = 0, ERROR = 1, UNKNOWN_COMMAND = 0x1B, END_OF_LIST = 0x1E, NO_NEW_RECORDS = 0x1F,
        FILE_NOT_FOUND = 0x5A, EOF = 0x5B, NO_RIGHTS = 0x5E, NEED_LOGIN = 0x5F;
    const byte PROTOCOL = 1 << 3, MULTI_IP = 1 << 5, SEARCH_RUNNING = 1 << 6, NEW_STATUSES = 1 << 7;

    public static readonly string[] AreaStatuses = ["DISARMED", "TECHNO", "ARMED", "AUTO_ON", "NORM", "NOT_READY", "RESTORE", "BYPASS",
        "FAILURE", "ERROR", "INTRUSION", "ALARM", "SILENT_ALARM", "FIRE1", "FIRE2", "EVAC_DELAY", "LAUNCH_ENDS", "LAUNCH"];
    public static readonly string[] ElementStatuses = ["DISARMED", "ARMED", "ON", "NOT_READY", "WAITING", "TAMPER", "FAILURE", "ERROR",
        "ALARM", "FIRE", "FIRE2", "LOST", "BYPASS1", "BYPASS2", "BYPASS3"];
    static readonly DateTime Start = new(2000, 1, 1);

    public ushort Serial { get; }
    public uint Pin { get; }
    /// <summary>Files by id: a 10-byte header (size, type, data length, header id, version) and the data.</summary>
    public SortedDictionary<ushort, byte[]> Files { get; } = [];
    /// <summary>Area statuses (the area's main status) by the area's net id.</summary>
    public Dictionary<ushort, byte> Areas { get; } = [];
    /// <summary>The areas that are armed.</summary>
    public HashSet<ushort> Armed { get; } = [];
    /// <summary>Element status words (bit n is status n) by the element's 6 address bytes.</summary>
    public Dictionary<string, ushort> Elements { get; } = [];
    public Dictionary<ushort, byte[]> Users { get; } = [];
    /// <summary>The devices on loop A: type, serial and address.</summary>
    public List<(byte Type, uint Serial, byte Address)> Loop { get; } = [(2, 100001, 1), (0x0B, 100002, 2), (0x0F, 100003, 3)];
    readonly List<byte[]> _events = [];
    readonly List<(byte Num, byte[] Record)> _statuses = [];
    List<byte> _lastPage = [];
    byte _statusNum;
    bool _searching;
    TimeSpan _clock;
    readonly TcpListener _listener;
    /// <summary>Each connection: whether it logged in and how far it has read the event log.</summary>
    readonly ConcurrentDictionary<TcpClient, Session> _sessions = new();

    class Session
    {
        public bool Login;
        public uint EventsRead;
    }

    public PpkPanel(int port, ushort serial, uint pin)
    {
        Serial = serial;
        Pin = pin;
        _listener = new TcpListener(IPAddress.Loopback, port);
        createConfiguration();
        logEvent(0x3C, panelAddress(), panelAddress(), 0);
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>How many requests of each command the panel has answered.</summary>
    public ConcurrentDictionary<byte, int> Answered { get; } = new();

    public async Task Run(CancellationToken token)
    {
        _listener.Start();
        using var stop = token.Register(_listener.Stop);
        while (!token.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(token); }
            catch (Exception) { break; }
            _ = serve(client, token);
        }
        foreach (var client in _sessions.Keys) client.Dispose();
    }

    async Task serve(TcpClient client, CancellationToken token)
    {
        var session = _sessions[client] = new Session();
        var stream = client.GetStream();
        var buffer = new List<byte>();
        var read = new byte[4096];
        try
        {
            int n;
            while ((n = await stream.ReadAsync(read, token)) > 0)
            {
                buffer.AddRange(read.Take(n));
                while (TryTakeFrame(buffer, out var serial, out var command, out var data, out var transaction))
                {
                    if (serial != Serial) continue;
                    var (code, payload) = answer(session, command, data);
                    await stream.WriteAsync(Frame(ANS1, ANS2, Serial, [stateWord(session), command, (byte)code, (byte)(code >> 8), .. payload], transaction), token);
                }
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or ObjectDisposedException) { }
        _sessions.TryRemove(client, out _);
        client.Dispose();
    }

    /// <summary>A frame: the start bytes, device type, serial, length, body, CRC and transaction number,
    /// stuffed after the third byte, then 0xFF.</summary>
    public static byte[] Frame(byte first, byte second, ushort serial, byte[] body, ushort transaction)
    {
        var plain = new List<byte> { first, second, PPK, (byte)serial, (byte)(serial >> 8), (byte)body.Length };
        plain.AddRange(body);
        plain.AddRange(BitConverter.GetBytes(Crc(plain)));
        plain.AddRange(BitConverter.GetBytes(transaction));
        var result = new List<byte>();
        for (var i = 0; i < plain.Count; i++)
        {
            result.Add(plain[i]);
            if (i > 2 && (plain[i] == REQ1 || plain[i] == ANS1)) result.Add(0);
        }
        result.Add(0xFF);
        return [.. result];
    }

    /// <summary>Takes the first whole request from the buffer; bytes before it and frames with a bad
    /// CRC are dropped.</summary>
    public static bool TryTakeFrame(List<byte> buffer, out ushort serial, out byte command, out byte[] data, out ushort transaction)
    {
        (serial, command, data, transaction) = (0, 0, [], 0);
        while (true)
        {
            var start = buffer.FindIndex(b => b == REQ1);
            if (start < 0) { buffer.Clear(); return false; }
            buffer.RemoveRange(0, start);
            if (buffer.Count < 2) return false;
            if (buffer[1] != REQ2) { buffer.RemoveAt(0); continue; }
            var plain = new List<byte> { REQ1, REQ2 };
            var i = 2;
            var broken = false;
            while (i < buffer.Count && (plain.Count < 6 || plain.Count < 6 + plain[5] + 4))
            {
                var b = buffer[i++];
                if (plain.Count > 2 && b == REQ1)
                {
                    if (i >= buffer.Count) return false;
                    if (buffer[i++] != 0) { broken = true; break; }
                }
                plain.Add(b);
            }
            if (broken || (plain.Count >= 3 && plain[2] != PPK)) { buffer.RemoveAt(0); continue; }
            if (plain.Count < 6 || plain.Count < 6 + plain[5] + 4) return false;
            buffer.RemoveRange(0, i);
            var length = plain[5];
            if (length == 0 || BitConverter.ToUInt16([.. plain], 6 + length) != Crc(plain.Take(6 + length))) continue;
            serial = BitConverter.ToUInt16([.. plain], 3);
            command = plain[6];
            data = [.. plain.Skip(7).Take(length - 1)];
            transaction = BitConverter.ToUInt16([.. plain], 8 + length);
            return true;
        }
    }

    public static ushort Crc(IEnumerable<byte> data)
    {
        ushort crc = 0xFFFF;
        foreach (var b in data)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++)
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
        }
        return crc;
    }

    byte stateWord(Session session)
    {
        lock (Files)
        {
            var word = 0;
            if (_events.Count > session.EventsRead) word |= PROTOCOL;
            if (_statuses.Count > 0) word |= NEW_STATUSES;
            if (_searching) word |= SEARCH_RUNNING;
            if (_sessions.Values.Count(s => s.Login) > 1) word |= MULTI_IP;
            return (byte)word;
        }
    }

    (ushort, byte[]) answer(Session session, byte command, byte[] data)
    {
        Answered.AddOrUpdate(command, 1, (_, n) => n + 1);
        if (command == SYNC)
        {
            var granted = data.Length >= 4 && BitConverter.ToUInt32(data, 0) == Pin;
            session.Login = granted;
            return (granted ? OK : NO_RIGHTS, []);
        }
        if (!session.Login)
            return (NEED_LOGIN, []);
        lock (Files)
        {
            switch (command)
            {
                case GET_STATE: return (OK, []);
                case GET_VERSION:
                    return (OK, [.. BitConverter.GetBytes(3u), .. BitConverter.GetBytes(0x00020005u), .. BitConverter.GetBytes(seconds(new DateTime(2024, 3, 1))), 0, .. BitConverter.GetBytes((ushort)1)]);
                case RTC_WORK when data is [5, 1]:
                    return (OK, [5, 1, .. BitConverter.GetBytes(seconds(DateTime.Now + _clock))]);
                case RTC_WORK when data is [5, 2, _, _, _, _]:
                    _clock = Start.AddSeconds(BitConverter.ToUInt32(data, 2)) - DateTime.Now;
                    Console.WriteLine($"clock set to {DateTime.Now + _clock:dd.MM.yy HH:mm:ss}");
                    return (OK, [5, 2]);
                case FILE_LIST: return fileList(BitConverter.ToUInt16(data, 0));
                case READ_FILE: return readFile(BitConverter.ToUInt16(data, 0), data[3], BitConverter.ToUInt32(data, 4));
                case CREATE_FILE: return writeFile(BitConverter.ToUInt16(data, 0), BitConverter.ToUInt32(data, 4), data[8..]);
                case REMOVE_FILE: return (Files.Remove(BitConverter.ToUInt16(data, 0)) ? OK : FILE_NOT_FOUND, []);
                case GET_STATUS: return selectedStatuses(data);
                case NEW_STATUS: return newStatuses(data[0]);
                case GET_EVENTS: return nextEvent(session, BitConverter.ToUInt32(data, 0));
                case CONTROL: return control(data[..6], BitConverter.ToUInt16(data, 6));
                case AS_REQUEST: return search(BitConverter.ToUInt32(data, 0));
                case USER when data.Length >= 6 && data[0] == 2:
                    Users[BitConverter.ToUInt16(data, 2)] = data[1..];
                    return (OK, []);
                case USER when data.Length >= 3 && data[0] == 3:
                    return (Users.Remove(BitConverter.ToUInt16(data, 1)) ? OK : ERROR, []);
                case WIRELESS: return (OK, []);
                default: return (UNKNOWN_COMMAND, []);
            }
        }
    }

    #region Files
    (ushort, byte[]) fileList(ushort from)
    {
        var files = Files.Where(f => f.Key >= from).ToList();
        var page = files.Take(20).ToList();
        var payload = new List<byte>(BitConverter.GetBytes((ushort)page.Count));
        foreach (var (id, file) in page)
            payload.AddRange([.. BitConverter.GetBytes(id), file[8], file[9], .. BitConverter.GetBytes((ushort)file.Length), .. BitConverter.GetBytes(Crc(file))]);
        return (page.Count == files.Count ? END_OF_LIST : OK, [.. payload]);
    }

    (ushort, byte[]) readFile(ushort id, byte length, uint offset)
    {
        if (!Files.TryGetValue(id, out var file))
            return (FILE_NOT_FOUND, []);
        var chunk = file.Skip((int)offset).Take(length).ToArray();
        return (offset + length >= file.Length ? EOF : OK,
            [.. BitConverter.GetBytes(id), 0, (byte)chunk.Length, .. BitConverter.GetBytes(offset), .. chunk]);
    }

    (ushort, byte[]) writeFile(ushort id, uint offset, byte[] chunk)
    {
        var file = offset == 0 || !Files.TryGetValue(id, out var old) ? new List<byte>() : old.Take((int)offset).ToList();
        if (file.Count < offset)
            return (ERROR, []);
        Files[id] = [.. file, .. chunk];
        if (offset == 0) Console.WriteLine($"file {id:X4} written");
        return (OK, BitConverter.GetBytes(id));
    }

    static byte[] file(byte type, ushort headerId, ushort version, IEnumerable<byte> data)
    {
        var body = data.ToArray();
        return [10, type, .. BitConverter.GetBytes((uint)body.Length), .. BitConverter.GetBytes(headerId), .. BitConverter.GetBytes(version), .. body];
    }

    static byte[] address(ushort serial, byte type, ushort netId) => [0, (byte)serial, (byte)(serial >> 8), type, (byte)netId, (byte)(netId >> 8)];
    byte[] panelAddress() => address(Serial, PPK, 0xFFFF);
    byte[] areaAddress(ushort netId) => address(Serial, PPK, netId);

    /// <summary>The configuration the panel starts with: two detectors on loop A, a loop unit, two
    /// areas with their elements and a script.</summary>
    void createConfiguration()
    {
        var common = new List<byte> { 30, 0, 60, 0, 1, 0, 0xFF, 0xFF, 50, 0, 0, 0 };
        common.AddRange(BitConverter.GetBytes(Pin));
        common.AddRange(new byte[24]);
        Files[4112] = file(0, 0xFFFF, 2, common);
        Files[4352] = file(0, 0xFFFF, 1, [1, 0, 0, 0, 0, 0, 0, 0]);
        var network = new byte[100];
        IPAddress.Loopback.GetAddressBytes().CopyTo(network, 4);
        new byte[] { 255, 0, 0, 0 }.CopyTo(network, 8);
        BitConverter.GetBytes((ushort)80).CopyTo(network, 16);
        Encoding.ASCII.GetBytes("PPK").CopyTo(network, 52);
        Files[5632] = file(0, 0xFFFF, 1, network);
        // Loop A: a 256-entry offset table, then each device's type and serial and its settings.
        var table = new byte[512];
        var devices = new List<byte>();
        foreach (var (address, type, serial, settings) in new (byte, byte, uint, byte[])[] { (1, 2, 100001, [0x02]), (2, 0x0B, 100002, [5, 5, 0, 0, 0x11, 0]) })
        {
            BitConverter.GetBytes((ushort)(512 + devices.Count)).CopyTo(table, address * 2);
            devices.AddRange(BitConverter.GetBytes((uint)type << 24 | serial));
            devices.AddRange(settings);
        }
        Files[4609] = file(0, 0xFFFF, 2, [.. table, .. devices, 0xFF, 0xFF, 0xFF]);
        Files[0x5001] = file(4, 20480, 1, [.. address(501, 4, 0)[..4], 1, 1, 0, 0]);
        Files[0x4001] = area("Area 1", [(address(Serial, PPK, 0xA010), 33), (address(Serial, PPK, 0xA021), 39), (address(501, 4, 0x2301), 0x11)]);
        Files[0x4002] = area("Area 2", [(areaAddress(0x4001), 96)]);
        Files[0x3001] = file(0, 0xFFFF, 3, [0, 8, .. BitConverter.GetBytes((ushort)0x0100), 0, 0, 0, 0, .. Encoding.ASCII.GetBytes("Script 1")]);
    }

    static byte[] area(string name, (byte[] Address, byte Usecase)[] nodes)
    {
        var data = new List<byte> { (byte)name.Length };
        data.AddRange(Encoding.ASCII.GetBytes(name));
        data.AddRange(new byte[16]);
        data.InsertRange(0, BitConverter.GetBytes((ushort)(data.Count + 2)));
        data.AddRange(BitConverter.GetBytes((ushort)nodes.Length));
        var records = new List<byte>();
        var offset = data.Count + nodes.Length * 2;
        foreach (var (nodeAddress, usecase) in nodes)
        {
            data.AddRange(BitConverter.GetBytes((ushort)(offset + records.Count)));
            records.AddRange([0, .. nodeAddress, usecase, 0]);
            if (usecase != 96) records.AddRange(new byte[4]);
        }
        return file(4, 16384, 3, [.. data, .. records]);
    }
    #endregion

    #region Areas, elements and statuses
    /// <summary>The areas the area files hold, each with its elements' addresses.</summary>
    public List<(ushort Area, string Name, List<byte[]> Elements)> Configuration()
    {
        lock (Files)
        {
            var result = new List<(ushort, string, List<byte[]>)>();
            foreach (var (id, stored) in Files.Where(f => f.Key > 0x4000 && f.Key < 0x5000))
            {
                var d = stored[10..];
                var nodes = BitConverter.ToUInt16(d, 0);
                var elements = new List<byte[]>();
                for (var n = 0; n < BitConverter.ToUInt16(d, nodes); n++)
                {
                    var record = BitConverter.ToUInt16(d, nodes + 2 + n * 2);
                    elements.Add(d[(record + d[record] + 1)..(record + d[record] + 7)]);
                }
                result.Add((id, Encoding.ASCII.GetString(d, 3, d[2]), elements));
            }
            return result;
        }
    }

    static string key(byte[] address) => Convert.ToHexString(address[1..]);

    byte areaStatus(ushort netId) => Areas.TryGetValue(netId, out var status) ? status : (byte)0;

    ushort elementStatus(byte[] address) => Elements.TryGetValue(key(address), out var word) ? word : (ushort)0;

    static byte[] record(byte[] area, byte[] source, ushort status) => [.. area, .. source, .. BitConverter.GetBytes(status), 0, 0];

    (ushort, byte[]) selectedStatuses(byte[] data)
    {
        var answer = new List<byte> { data[0] };
        for (var i = 0; i < data[0]; i++)
        {
            var area = data[(1 + i * 12)..(7 + i * 12)];
            var element = data[(7 + i * 12)..(13 + i * 12)];
            var netId = BitConverter.ToUInt16(element, 4);
            answer.AddRange(area.All(b => b == 0) ? record(element, element, areaStatus(netId)) : record(area, element, elementStatus(element)));
        }
        return (OK, [.. answer]);
    }

    (ushort, byte[]) newStatuses(byte lastNum)
    {
        if (_lastPage.Count > 0 && _lastPage[^1] == lastNum)
            _statuses.RemoveAll(s => _lastPage.Contains(s.Num));
        _lastPage = [];
        if (_statuses.Count == 0)
            return (NO_NEW_RECORDS, []);
        var page = _statuses.Take(10).ToList();
        _lastPage = [.. page.Select(s => s.Num)];
        return (OK, [page[^1].Num, (byte)page.Count, .. page.SelectMany(s => s.Record)]);
    }

    void queueStatus(byte[] area, byte[] source, ushort status)
    {
        _statusNum = (byte)(_statusNum % 255 + 1);
        _statuses.Add((_statusNum, record(area, source, status)));
        logEvent(0, area, source, status);
    }

    void logEvent(ushort code, byte[] destination, byte[] source, ushort statusOrUser, params byte[] custom)
    {
        var index = (uint)_events.Count + 1;
        _events.Add([.. BitConverter.GetBytes(index), .. BitConverter.GetBytes(seconds(DateTime.Now + _clock)), .. destination[..6], .. source[..6],
            .. BitConverter.GetBytes(code), .. BitConverter.GetBytes(statusOrUser), .. custom]);
    }

    (ushort, byte[]) nextEvent(Session session, uint after)
    {
        if (after >= _events.Count)
        {
            session.EventsRead = (uint)_events.Count;
            return (NO_NEW_RECORDS, BitConverter.GetBytes((uint)_events.Count));
        }
        session.EventsRead = Math.Max(session.EventsRead, after + 1);
        return (OK, _events[(int)after]);
    }

    public void SetArea(int number, string status)
    {
        lock (Files)
        {
            var netId = (ushort)(0x4000 | number);
            Areas[netId] = (byte)Array.IndexOf(AreaStatuses, status);
            queueStatus(areaAddress(netId), areaAddress(netId), Areas[netId]);
        }
    }

    public void SetElement(byte[] element, ushort word)
    {
        lock (Files)
        {
            Elements[key(element)] = word;
            foreach (var (area, _, _) in Configuration().Where(a => a.Elements.Any(e => key(e) == key(element))))
                queueStatus(areaAddress(area), element, word);
        }
    }

    public void RaiseEvent(ushort code, byte[] source, params byte[] custom)
    {
        lock (Files)
            logEvent(code, panelAddress(), source, 0xFFFF, custom);
    }

    (ushort, byte[]) control(byte[] target, ushort command)
    {
        var netId = BitConverter.ToUInt16(target, 4);
        Console.WriteLine($"control {Convert.ToHexString(target)} {command}");
        switch (netId >> 12, command)
        {
            case (0x4, _) when Files.ContainsKey(netId):
                if (command == 60) Armed.Add(netId);
                if (command == 61) Armed.Remove(netId);
                var status = command switch { 60 or 61 or 1 or 53 => Armed.Contains(netId) ? 2 : 0, 52 => 7, _ => -1 };
                if (status < 0) return (ERROR, []);
                Areas[netId] = (byte)status;
                queueStatus(target, target, (byte)status);
                return (OK, []);
            case (0x3, 10 or 11) when Files.ContainsKey(netId):
                logEvent(0, target, target, (ushort)(command == 10 ? 17 : 4));
                return (OK, []);
            case (0xA or 0xB, 30):
                _searching = true;
                return (OK, []);
        }
        if (!Configuration().Any(a => a.Elements.Any(e => key(e) == key(target))))
            return (ERROR, []);
        var word = elementStatus(target);
        const ushort alarms = 1 << 5 | 1 << 6 | 1 << 7 | 1 << 8 | 1 << 9 | 1 << 10;
        word = command switch
        {
            1 => (ushort)(word & ~alarms),
            2 or 51 => (ushort)(word & ~(7 << 12)),
            3 => (ushort)(word | 1 << 14),
            50 => (ushort)(word | 1 << 12),
            70 or 72 or 73 => (ushort)(word | 1 << 2),
            71 => (ushort)(word & ~(1 << 2)),
            74 => word,
            _ => ushort.MaxValue
        };
        if (word == ushort.MaxValue)
            return (ERROR, []);
        SetElement(target, word);
        return (OK, []);
    }

    /// <summary>The loop's devices after the cursor (its serial and type), five at a time.</summary>
    (ushort, byte[]) search(uint cursor)
    {
        var found = Loop.Select(d => (Key: (uint)d.Type << 24 | d.Serial, d.Address)).OrderBy(d => d.Key)
            .Where(d => cursor == uint.MaxValue || d.Key > cursor).Take(5).ToList();
        if (found.Count == 0)
        {
            _searching = false;
            return (END_OF_LIST, []);
        }
        return (OK, [(byte)found.Count, .. found.SelectMany(d => BitConverter.GetBytes(d.Key).Concat(BitConverter.GetBytes((ushort)(0xA000 | d.Address << 4))))]);
    }
    #endregion

    static uint seconds(DateTime time) => (uint)(time - Start).TotalSeconds;
}
