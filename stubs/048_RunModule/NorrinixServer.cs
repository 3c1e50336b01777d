// Stand-in for the access-control server that driver 048_RunModule reaches over TCP, written from what the
// driver sends and parses. A frame is four big-endian Int32 (data length, packet type, transaction id,
// command) and the data; a reply carries the request's transaction id and its command plus one, and its
// data starts with a result (0 done). A client logs in (hello 0x69, login 0x6B with the MD5 of the
// password; the reply gives the database port, login and password, the password XOR-ed with
// MD5("ACS" + password + "SPHINX")); before that only hello, login and ping (0x1D) are answered. The server
// lists its access points (select 0x74, table 6), keeps persons, access rules and their links in the
// MariaDB database TC-DB-MAIN (database requests 0x85, sync 0x88), changes an access point's mode (0x57),
// opens it (0x7A), switches its outputs (0x77) and resets it (0x14). It reports states (0x55, asked by
// 0x05), device variables (0x5A, asked by 0x59 or on a change: inputs 13, outputs 14), numbered events
// (0xE5, from the number a subscription 0xE1 gives on) and access requests (0x99), decided by the
// driver's policy (0x9A) or, when the policy gives it a direction, by the operator, by the operator (0x76).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using MySql.Data.MySqlClient;

namespace NorrinixStandIn;

public class NorrinixServer
{
    public const ushort PASS_DETECTED = 0xFE06, PASS_DENY = 0xFE07, FIRE_UNLOCKING = 0xFE08, FIRE_UNLOCK_END = 0xFE09,
        ACCESS_GRANTED = 0xFE0E, CUSTOM_STATUS = 0xFE0F, DOOR_HELD = 0xFE10, DOOR_NOT_HELD = 0xFE15;
    public const int DB_VERSION = 77;
    const int AP_INPUTS = 13, AP_OUTPUTS = 14, BATTERY_INPUT = 28;

    public class AccessPoint(int id)
    {
        public int Id => id;
        public bool Online { get; set; } = true;
        /// <summary>0 normal, 1 locked, 2 unlocked.</summary>
        public int Mode { get; set; }
        public bool Battery { get; set; }
        public SortedSet<int> OutputsOn { get; } = [];
        public int Word => (Id << 8) | (Online ? 0x10 : 0) | Mode;
    }

    class Client(NetworkStream stream)
    {
        public NetworkStream Stream => stream;
        public SemaphoreSlim Lock { get; } = new(1);
        public bool LoggedIn { get; set; }
        public bool Subscribed { get; set; }
    }

    public List<AccessPoint> AccessPoints { get; }
    /// <summary>Every event the server logged, numbered from 1.</summary>
    public List<byte[]> Log { get; } = [];
    readonly TcpListener _listener;
    readonly string _login, _password, _dbUser, _dbPassword, _db;
    readonly int _dbPort;
    readonly ConcurrentDictionary<Client, bool> _clients = new();
    /// <summary>Access requests waiting for the driver's policy or the operator, by ticket.</summary>
    readonly ConcurrentDictionary<int, (int Ap, byte[] Card, int Direction, int Person, string Name)> _requests = new();
    int _ticket;

    public NorrinixServer(int port, string login, string password, int dbPort, string dbUser, string dbPassword, int accessPoints)
    {
        (_login, _password, _dbPort, _dbUser, _dbPassword) = (login, password, dbPort, dbUser, dbPassword);
        _db = $"server=127.0.0.1;port={dbPort};user id={dbUser};pwd={dbPassword};database=TC-DB-MAIN";
        AccessPoints = Enumerable.Range(1, accessPoints).Select(i => new AccessPoint(i)).ToList();
        _listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>
    /// Creates the database and its tables, then listens; the port is known once this returns.
    /// </summary>
    public async Task<Task> Start(CancellationToken token)
    {
        await using (var connection = new MySqlConnection($"server=127.0.0.1;port={_dbPort};user id={_dbUser};pwd={_dbPassword}"))
        {
            await connection.OpenAsync(token);
            foreach (var sql in new[]
            {
                "CREATE DATABASE IF NOT EXISTS `TC-DB-MAIN`", "USE `TC-DB-MAIN`",
                "CREATE TABLE IF NOT EXISTS PERSONAL (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255), codekey_disp_format VARCHAR(16), codekey VARBINARY(8), status VARCHAR(16) DEFAULT 'AVAILABLE')",
                "CREATE TABLE IF NOT EXISTS ACCESSRULES (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255))",
                "CREATE TABLE IF NOT EXISTS RULEDAYS (rule_id INT, day INT, intervals VARBINARY(1024), PRIMARY KEY (rule_id, day))",
                "CREATE TABLE IF NOT EXISTS LINKS (kind INT, first_id INT, second_id INT)",
                "CREATE TABLE IF NOT EXISTS SIDEPARAMTYPES (param_idx INT PRIMARY KEY, table_id INT, name VARCHAR(64), type VARCHAR(16))",
                "CREATE TABLE IF NOT EXISTS SIDEPARAMVALUES (obj_id INT, param_idx INT, value VARCHAR(255))",
            })
                await new MySqlCommand(sql, connection).ExecuteNonQueryAsync(token);
        }
        _listener.Start();
        return accept(token);
    }

    async Task accept(CancellationToken token)
    {
        using var stop = token.Register(_listener.Stop);
        while (!token.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(token); }
            catch (Exception) { break; }
            _ = serve(client, token);
        }
    }

    async Task serve(TcpClient tcp, CancellationToken token)
    {
        using var connection = tcp;
        var client = new Client(connection.GetStream());
        _clients[client] = true;
        var buffer = new List<byte>();
        var chunk = new byte[65536];
        try
        {
            for (int n; (n = await client.Stream.ReadAsync(chunk, token)) > 0;)
            {
                buffer.AddRange(chunk.Take(n));
                while (buffer.Count >= 16 && buffer.Count >= 16 + Int(buffer, 0))
                {
                    var data = buffer.GetRange(16, Int(buffer, 0)).ToArray();
                    var (trid, cmd) = (Int(buffer, 8), Int(buffer, 12));
                    buffer.RemoveRange(0, 16 + data.Length);
                    await handle(client, trid, cmd, data);
                }
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or ObjectDisposedException) { }
        finally { _clients.TryRemove(client, out _); }
    }

    async Task handle(Client client, int trid, int cmd, byte[] data)
    {
        Console.WriteLine($"<<< cmd 0x{cmd:X2} trid {trid} {Convert.ToHexString(data.Take(48).ToArray())}");
        Task reply(params byte[][] parts) => send(client, 2, trid, cmd + 1, parts.SelectMany(p => p).ToArray());
        if (cmd is not (0x69 or 0x6B or 0x1D) && !client.LoggedIn)
        {
            await reply(Be(1));
            return;
        }
        switch (cmd)
        {
            case 0x69: // hello: the request type, then the database version
                await reply(Be(Int(data, 0)), Be(DB_VERSION));
                break;
            case 0x6B:
                await reply(login(client, data));
                break;
            case 0x1D: // ping
                await reply();
                break;
            case 0xE1: // subscription: the logged events after the given number, then each new one
                client.Subscribed = true;
                for (var i = Math.Max(Int(data, 0), 0); i < Log.Count; i++)
                    await send(client, 0, 0, 0xE5, [.. Be(i + 1), .. Log[i]]);
                break;
            case 0x05: // all states
                await sendStates(AccessPoints);
                break;
            case 0x59: // device variable of an access point
                if (find(Int(data, 0)) is { } asked)
                    await sendVariable(asked, Int(data, 4));
                break;
            case 0x57: // mode of every access point whose bit is set
                var changed = AccessPoints.Where(ap => (data[4 + (ap.Id >> 3)] & (1 << (ap.Id % 8))) != 0).ToList();
                changed.ForEach(ap => ap.Mode = Int(data, 0));
                await sendStates(changed);
                break;
            case 0x14 when find(Int(data, 0)) is { } reset: // reset: the access point restarts in normal mode
                reset.Mode = 0;
                await Online(reset.Id, false);
                await Online(reset.Id, true);
                break;
            case 0x7A: // open in a direction: 2 entry, 1 exit
                await Event(Int(data, 4), PASS_DETECTED, data[8], 5);
                break;
            case 0x77 when find(Int(data, 0)) is { } withOutput:
                if (Int(data, 8) == 1) withOutput.OutputsOn.Add(Int(data, 4));
                else withOutput.OutputsOn.Remove(Int(data, 4));
                await sendVariable(withOutput, AP_OUTPUTS);
                break;
            case 0x9A: // the driver's policy on a request: 255 passes; a direction hands it to the operator
                if (data[12] == 0 && _requests.TryRemove(Int(data, 0), out var request))
                    await decide(request, Int(data, 8) == 0xFF, Int(data, 8));
                break;
            case 0x76: // the operator's decision on the access point's waiting request
                if (_requests.FirstOrDefault(r => r.Value.Ap == Int(data, 0)) is { Value.Card: not null } waiting && _requests.TryRemove(waiting.Key, out _))
                    await decide(waiting.Value, Int(data, 4) == 1, 4);
                break;
            case 0x74:
                await reply(Int(data, 0) == 6
                    ? [.. Be(0), .. AccessPoints.SelectMany(ap => row(ap.Id, $"Door {ap.Id}\0DOOR\0"))]
                    : Be(1));
                break;
            case 0x85:
                await reply(await database(data));
                break;
            case 0x88: // sync of the database into the access points
                await reply(Be(0));
                break;
        }
    }

    byte[] login(Client client, byte[] data)
    {
        var version = Int(data, 0);
        var name = Encoding.ASCII.GetString(data, 8, Array.IndexOf(data, (byte)0, 8) - 8);
        var hash = data[(9 + name.Length)..];
        var result = version is not (3 or 14) ? 1 : name != _login ? 3
            : !hash.SequenceEqual(MD5.HashData(Encoding.ASCII.GetBytes(_password))) ? 4
            : Int(data, 4) != DB_VERSION ? 5 : 0;
        if (result != 0)
            return Be(result);
        client.LoggedIn = true;
        var key = MD5.HashData(Encoding.ASCII.GetBytes($"ACS{_password}SPHINX"));
        var password = Encoding.ASCII.GetBytes(_dbPassword);
        var coded = Enumerable.Range(0, version == 14 ? 128 : 16).Select(i => (byte)((i < password.Length ? password[i] : 0) ^ key[i % 16]));
        // Internal database (1) on the server's own address.
        return [.. Be(0), .. new byte[36], .. Be(1), .. Be(_dbPort), .. Encoding.ASCII.GetBytes(_dbUser + "\0"), .. coded];
    }

    /// <summary>
    /// Database requests, by their first Int32: 18 clears, 4 adds a person, 7 a rule, 10 a rule's day,
    /// 11/13/15 link access point and rule, person and rule, person and access point; 5 and 8 remove a
    /// person and a rule, 12/14/16 unlink.
    /// </summary>
    async Task<byte[]> database(byte[] data)
    {
        var kind = Int(data, 0);
        switch (kind)
        {
            case 18:
                foreach (var table in new[] { "PERSONAL", "ACCESSRULES", "RULEDAYS", "LINKS" })
                    await exec($"DELETE FROM {table}");
                return Be(0);
            case 4:
                var end = Array.IndexOf(data, (byte)0, 8);
                var wiegand = data[end + 1];
                return [.. Be(0), .. Be(await insert("INSERT INTO PERSONAL (name, codekey_disp_format, codekey) VALUES (@p0, @p1, @p2)",
                    Encoding.ASCII.GetString(data, 8, end - 8), $"W{wiegand}", data[(end + 2)..(end + 9)].Append((byte)0).ToArray()))];
            case 7:
                return [.. Be(0), .. Be(await insert("INSERT INTO ACCESSRULES (name) VALUES (@p0)",
                    Encoding.ASCII.GetString(data, 4, Array.IndexOf(data, (byte)0, 4) - 4)))];
            case 10:
                await exec("REPLACE INTO RULEDAYS VALUES (@p0, @p1, @p2)", Int(data, 4), data[8], data[9..]);
                return Be(0);
            case 11 or 13 or 15:
                await exec("INSERT INTO LINKS VALUES (@p0, @p1, @p2)", kind, Int(data, 4), Int(data, 8));
                return Be(0);
            case 5 or 8:
                return Be(await exec($"DELETE FROM {(kind == 5 ? "PERSONAL" : "ACCESSRULES")} WHERE id = @p0", Int(data, 4)) == 1 ? 0 : 2);
            case 12 or 14 or 16:
                await exec("DELETE FROM LINKS WHERE kind = @p0 AND first_id = @p1 AND second_id = @p2", kind - 1, Int(data, 4), Int(data, 8));
                return Be(0);
        }
        return Be(1);
    }

    /// <summary>
    /// Adds a person with a 24-bit card; the id is the database's.
    /// </summary>
    public async Task<int> AddPerson(string name, int facility, int code) =>
        await insert("INSERT INTO PERSONAL (name, codekey_disp_format, codekey) VALUES (@p0, 'W24', @p1)", name, card24(facility, code));

    /// <summary>
    /// A card shown at an access point: the person holding it is looked up, the request goes to the
    /// driver and waits for its policy.
    /// </summary>
    public async Task AccessRequest(int ap, int facility, int code, int direction)
    {
        var card = card24(facility, code);
        var (person, name) = await personOf(card);
        var ticket = Interlocked.Increment(ref _ticket);
        _requests[ticket] = (ap, card, direction, person, name);
        var data = new byte[24];
        Be(ticket).CopyTo(data, 0);
        Be(ap).CopyTo(data, 4);
        data[8] = 24;
        card.AsSpan(0, 3).CopyTo(data.AsSpan(9));
        data[20] = (byte)direction;
        await broadcast(c => c.LoggedIn, 0x99, data);
    }

    async Task decide((int Ap, byte[] Card, int Direction, int Person, string Name) request, bool granted, int reason)
    {
        if (granted)
            await Event(request.Ap, ACCESS_GRANTED, request.Direction, 0, request.Card, request.Person, request.Name);
        else
            await Event(request.Ap, PASS_DENY, request.Direction, reason, request.Card, request.Person, request.Name);
    }

    /// <summary>
    /// Logs an event of an access point and sends it to the subscribed clients.
    /// </summary>
    public async Task Event(int ap, ushort type, int direction = 0, int extra = 0, byte[]? card = null, int person = 0, string name = "")
    {
        var now = DateTime.Now;
        var data = new byte[40];
        data[1] = (byte)(now.Year >> 8);
        data[2] = (byte)now.Year;
        (data[3], data[4], data[5], data[6], data[7]) = ((byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second);
        Be(ap).CopyTo(data, 8);
        Be(person).CopyTo(data, 12);
        Be(20).CopyTo(data, 16); // the name follows the 20 bytes after the event code
        (data[20], data[21], data[24], data[25]) = ((byte)(type >> 8), (byte)type, (byte)direction, (byte)extra);
        if (card != null)
        {
            var at = type is ACCESS_GRANTED ? 29 : 30;
            data[at] = 24;
            card.AsSpan(0, 3).CopyTo(data.AsSpan(at + 1));
        }
        byte[] record = [.. data, .. Encoding.UTF8.GetBytes(name + "\0")];
        int number;
        lock (Log)
        {
            Log.Add(record);
            number = Log.Count;
        }
        await broadcast(c => c.Subscribed, 0xE5, [.. Be(number), .. record]);
    }

    public async Task Power(int ap, bool battery)
    {
        if (find(ap) is not { } point) return;
        point.Battery = battery;
        await Event(ap, CUSTOM_STATUS, 0, battery ? 1 : 0);
        await sendVariable(point, AP_INPUTS);
    }

    public async Task Online(int ap, bool online)
    {
        if (find(ap) is not { } point) return;
        point.Online = online;
        await sendStates([point]);
    }

    AccessPoint? find(int id) => AccessPoints.FirstOrDefault(ap => ap.Id == id);

    Task sendStates(IEnumerable<AccessPoint> aps) =>
        broadcast(c => c.LoggedIn, 0x55, [.. aps.SelectMany(ap => Be(ap.Word)), .. Be(-1)]);

    /// <summary>
    /// A variable's 32 flags: flag i is bit i % 8 of byte i / 8, the bytes most significant first.
    /// </summary>
    Task sendVariable(AccessPoint ap, int variable)
    {
        Func<int, bool> on = variable == AP_INPUTS ? i => i == BATTERY_INPUT && ap.Battery : ap.OutputsOn.Contains;
        var flags = Enumerable.Range(0, 32).Where(on).Aggregate(0, (v, i) => v | 1 << (24 - 8 * (i / 8) + i % 8));
        return broadcast(c => c.LoggedIn, 0x5A, [.. Be(ap.Id), .. Be(variable), .. Be(flags)]);
    }

    async Task broadcast(Func<Client, bool> to, int cmd, byte[] data)
    {
        foreach (var client in _clients.Keys.Where(to))
            await send(client, 0, 0, cmd, data);
    }

    static async Task send(Client client, int type, int trid, int cmd, byte[] data)
    {
        await client.Lock.WaitAsync();
        try { await client.Stream.WriteAsync((byte[])[.. Be(data.Length), .. Be(type), .. Be(trid), .. Be(cmd), .. data]); }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
        finally { client.Lock.Release(); }
    }

    async Task<(int, string)> personOf(byte[] card)
    {
        await using var connection = new MySqlConnection(_db);
        await connection.OpenAsync();
        var cmd = new MySqlCommand("SELECT id, name FROM PERSONAL WHERE codekey = @p0 LIMIT 1", connection);
        cmd.Parameters.AddWithValue("@p0", card);
        await using var reader = await cmd.ExecuteReaderAsync();
        return await reader.ReadAsync() ? (reader.GetInt32(0), reader.GetString(1)) : (0, "");
    }

    async Task<int> exec(string sql, params object[] args)
    {
        await using var connection = new MySqlConnection(_db);
        await connection.OpenAsync();
        var cmd = new MySqlCommand(sql, connection);
        for (var i = 0; i < args.Length; i++)
            cmd.Parameters.AddWithValue($"@p{i}", args[i]);
        var count = await cmd.ExecuteNonQueryAsync();
        return sql.StartsWith("INSERT INTO") ? (int)cmd.LastInsertedId : count;
    }

    Task<int> insert(string sql, params object[] args) => exec(sql, args);

    static byte[] card24(int facility, int code) => [(byte)facility, (byte)(code >> 8), (byte)code, 0, 0, 0, 0, 0];

    static IEnumerable<byte> row(int id, string text) =>
        [.. Be(16 + text.Length), .. Be(id), .. Encoding.UTF8.GetBytes(text), .. new byte[8]];

    static byte[] Be(int value) => [(byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value];

    static int Int(IList<byte> data, int at) => (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
}
