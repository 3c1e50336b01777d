// Stand-in for an intrusion panel that reports to the receiver of 075_dralariadrivervanderbiltmodule. It
// dials the receiver, sets up a session (a reset with the fixed ConnectionID and a key update, a new session
// under the key's id, or a reconnect of the session), polls and sends events, and answers the FleXML
// commands the driver sends with its areas and zones. The framing, the session rules and the commands'
// attributes and result codes are this project's own, written from what the driver sends and parses.
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Channels;
using System.Xml.Linq;

namespace SpcPanel;

public sealed class Area(int id, string name)
{
    public int Id { get; } = id;
    public string Name { get; } = name;
    /// <summary>0 unset, 1 part set A, 2 part set B, 3 full set.</summary>
    public int Mode { get; set; }
}

public sealed class Zone(int id, string name, int areaId)
{
    public int Id { get; } = id;
    public string Name { get; } = name;
    public int AreaId { get; } = areaId;
    /// <summary>0 normal, 1 inhibited, 2 isolated, 4 tamper, 5 alarm.</summary>
    public int Status { get; set; }
    /// <summary>1 while the zone is open.</summary>
    public int ProcState { get; set; }
}

public sealed record Message(uint ConnectionId, uint SptSeq, uint RctSeq, byte Id, byte[] Data8, byte[] Data);

public sealed class Panel(string host, int port, string username, string password)
{
    private const uint ResetConnectionId = 623855820u;
    // Result codes of the stand-in's replies.
    public const int WrongLogin = 1, NotReady = 2, UnknownObject = 3, NotAllowed = 4, UnknownCommand = 5;
    private const int ChunkSize = 256;
    private static readonly TimeSpan AckTimeout = TimeSpan.FromSeconds(10);

    public List<Area> Areas { get; } = [new(1, "House"), new(2, "Garage")];
    public List<Zone> Zones { get; } = [new(1, "Front door", 1), new(2, "Hall PIR", 1), new(3, "Garage door", 2)];
    public int EngineerMode { get; private set; }
    public bool BellsOn { get; private set; }
    public TimeSpan ClockOffset { get; private set; }
    public uint AccountCode { get; init; } = 1234;
    public TimeSpan PollInterval { get; init; } = TimeSpan.FromSeconds(5);
    /// <summary>Sessions set up so far.</summary>
    public int Sessions { get; private set; }
    public event Action<string>? Log;

    private readonly SemaphoreSlim _exchange = new(1, 1);
    private Channel<Message> _acks = Channel.CreateUnbounded<Message>();
    private Stream? _stream;
    private byte[]? _key, _pendingKey;
    private uint _encId, _pendingEncId, _sessionId, _sptSeq, _rctSeq;
    private int _evSeq;
    // 0 reconnects the session, 1 opens a new one under the key's id, 2 resets; a failure moves on.
    private int _attempt = 2;

    public async Task Run(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(host, port, token);
                _stream = client.GetStream();
                _acks = Channel.CreateUnbounded<Message>();
                var reader = read(_stream, token);
                await handshake();
                _attempt = 0;
                Sessions++;
                Log?.Invoke($"session {_sessionId} set up");
                while (await Task.WhenAny(reader, Task.Delay(PollInterval, token)) != reader)
                    await exchange(0x20, _sessionId, null);
                await reader;
            }
            catch (Exception e) when (!token.IsCancellationRequested)
            {
                _attempt = Math.Min(_attempt + 1, 2);
                Log?.Invoke($"link lost: {e.Message}");
            }
            catch (OperationCanceledException)
            {
            }

            _stream = null;
            await Task.Delay(TimeSpan.FromSeconds(2), token).ContinueWith(_ => { });
        }
    }

    private async Task handshake()
    {
        var sessionInfo = xml(new XElement("SESSION_INFO", new XAttribute("ACCOUNT", AccountCode)));
        switch (_attempt)
        {
            case 0 when _sessionId != 0:
                await exchange(0x02, _sessionId, null);
                return;
            case 0 or 1 when _key != null:
                _sptSeq = (uint)Random.Shared.NextInt64(uint.MaxValue);
                var ack = await exchange(0x00, _encId, sessionInfo);
                (_sessionId, _rctSeq) = (ack.ConnectionId, ack.RctSeq);
                return;
        }

        // A reset: no key, a new session, then a key whose id names the next new session.
        _key = null;
        _sptSeq = (uint)Random.Shared.NextInt64(uint.MaxValue);
        var reset = await exchange(0x00, ResetConnectionId, sessionInfo);
        (_sessionId, _rctSeq) = (reset.ConnectionId, reset.RctSeq);
        _pendingKey = RandomNumberGenerator.GetBytes(32);
        _pendingEncId = 1000000000u + (uint)Random.Shared.Next(1000000000);
        await exchange(0x40, _sessionId, [.. be(_pendingEncId), .. _pendingKey]);
        _encId = _pendingEncId;
        // The first message under the new key confirms it.
        await exchange(0x20, _sessionId, null);
    }

    /// <summary>Sends a message of the panel's and waits for its acknowledgement.</summary>
    private async Task<Message> exchange(byte id, uint connectionId, byte[]? data)
    {
        await _exchange.WaitAsync();
        try
        {
            _sptSeq++;
            await send(id, connectionId, _sptSeq, _rctSeq, [.. RandomNumberGenerator.GetBytes(4), 0, 0, 0, 0], data);
            var ack = await waitAck();
            if (ack.Id != id + 1)
                throw new IOException($"answer 0x{ack.Id:X2} to 0x{id:X2}");
            return ack;
        }
        finally
        {
            _exchange.Release();
        }
    }

    private async Task<Message> waitAck()
    {
        using var timeout = new CancellationTokenSource(AckTimeout);
        return await _acks.Reader.ReadAsync(timeout.Token);
    }

    private async Task read(Stream stream, CancellationToken token)
    {
        try
        {
            while (true)
            {
                var message = await Decode(stream, _key, token);
                if (message.Id == 0x80)
                    _ = serve(message);
                else
                {
                    // The key update's acknowledgement still comes under the old key; what follows uses the new one.
                    if (message.Id == 0x41)
                        _key = _pendingKey;
                    await _acks.Writer.WriteAsync(message, token);
                }
            }
        }
        finally
        {
            _acks.Writer.TryComplete();
        }
    }

    /// <summary>A FleXML request: acknowledged, answered in chunks, each chunk acknowledged by the driver.</summary>
    private async Task serve(Message request)
    {
        await _exchange.WaitAsync();
        try
        {
            if (request.RctSeq != _rctSeq + 1)
            {
                // INVALID_RCT_SEQ_NO
                await send(0xFF, _sessionId, request.SptSeq, request.RctSeq, [.. request.Data8[..4], 0x00, 0xA6, 0, 0], null);
                return;
            }

            _rctSeq = request.RctSeq;
            await send(0x81, _sessionId, request.SptSeq, request.RctSeq, [.. RandomNumberGenerator.GetBytes(4), 0, 0, 0, 0], null);
            var payload = Encoding.ASCII.GetBytes(Answer(request.Data[..(int)be(request.Data8, 0)]).ToString(SaveOptions.DisableFormatting));
            var header = Encoding.ASCII.GetBytes($"<FLEXML_HEADER XML_COMPRESS=\"0\" XML_LEN=\"{payload.Length}\"/>");
            byte[] all = [.. header, 0, .. payload];
            for (var offset = 0; offset < all.Length; offset += ChunkSize)
            {
                _sptSeq++;
                await send(0x80, _sessionId, _sptSeq, _rctSeq, [.. be((uint)all.Length), offset == 0 ? (byte)1 : (byte)0, 0, 0, 0],
                    all[offset..Math.Min(all.Length, offset + ChunkSize)]);
                if ((await waitAck()).Id != 0x81)
                    throw new IOException("chunk not acknowledged");
            }
        }
        catch (Exception e)
        {
            Log?.Invoke($"request failed: {e.Message}");
            _stream?.Close();
        }
        finally
        {
            _exchange.Release();
        }
    }

    /// <summary>The reply to a request's payload: the header with the login and XML_LEN, a zero byte, the XML.</summary>
    public XElement Answer(byte[] payload)
    {
        var zero = Array.IndexOf(payload, (byte)0);
        var header = XElement.Parse(Encoding.ASCII.GetString(payload, 0, zero));
        var command = XElement.Parse(Encoding.ASCII.GetString(payload, zero + 1, (int)header.Attribute("XML_LEN")!)).Elements().First();
        var name = command.Name.LocalName.Replace("CMD_", "REPLY_");
        var reply = new XElement(name, new XAttribute("RESULT", 0));
        if ((string?)header.Attribute("USERNAME") != username || (string?)header.Attribute("PASSWORD") != password)
            reply.SetAttributeValue("RESULT", WrongLogin);
        else
            lock (this)
                reply.SetAttributeValue("RESULT", execute(command, reply));
        Log?.Invoke($"{command} -> {reply.Attribute("RESULT")!.Value}");
        return new XElement("FLEXML_REPLY", reply);
    }

    private int execute(XElement command, XElement reply)
    {
        int attr(string name) => (int)command.Attribute(name)!;
        switch (command.Name.LocalName)
        {
            case "CMD_GET_PANEL_SUMMARY":
                reply.Add(new XElement("PANEL_SUMMARY", new XAttribute("ENG_MODE", EngineerMode)));
                return 0;
            case "CMD_GET_AREA_STATUS":
                foreach (var area in Areas.Where(a => attr("AREA_ID") is 0 || a.Id == attr("AREA_ID")))
                    reply.Add(new XElement("AREA_STATUS", new XAttribute("AREA_ID", area.Id), new XAttribute("AREA_NAME", area.Name),
                        new XAttribute("MODE", area.Mode), new XAttribute("NOT_READY_SET", notReady(area))));
                return 0;
            case "CMD_GET_ZONE_STATUS":
                foreach (var zone in Zones.Where(z => attr("ZONE_ID") is 0 || z.Id == attr("ZONE_ID")))
                    reply.Add(new XElement("ZONE_STATUS", new XAttribute("ZONE_ID", zone.Id), new XAttribute("ZONE_NAME", zone.Name),
                        new XAttribute("AREA_ID", zone.AreaId), new XAttribute("AREA_NAME", Areas.First(a => a.Id == zone.AreaId).Name),
                        new XAttribute("STATUS", zone.Status), new XAttribute("PROC_STATE", zone.ProcState), new XAttribute("MODIFIED", 0)));
                return 0;
            case "CMD_GET_ALERT_STATUS":
                foreach (var zone in Zones.Where(z => z.Status != 0))
                    reply.Add(new XElement("ALERT_STATUS", new XAttribute("ALERT_GROUP_TYPE", 1), new XAttribute("ALERT_GROUP_ID", zone.Id),
                        new XAttribute("ALERT_ID", zone.Status), new XAttribute("ALERT_DESC", zone.Name),
                        new XAttribute("ALARM_FLAG", zone.Status == 5 ? 1 : 0), new XAttribute("ALERT_FLAG", zone.Status == 4 ? 1 : 0),
                        new XAttribute("INHIBITED", zone.Status == 1 ? 1 : 0), new XAttribute("ISOLATED", zone.Status == 2 ? 1 : 0)));
                return 0;
            case "CMD_AREA_CHANGE_MODE":
                if (Areas.FirstOrDefault(a => a.Id == attr("AREA_ID")) is not { } target || attr("MODE") is < 0 or > 3)
                    return UnknownObject;
                var result = attr("MODE") > 0 && notReady(target) > 0 ? NotReady : 0;
                if (result == 0)
                    target.Mode = attr("MODE");
                reply.Add(new XElement("AREA_CHANGE_MODE", new XAttribute("AREA_ID", target.Id), new XAttribute("RESULT", result)));
                Event(result == 0 ? 3501 + target.Mode : 3511, target.Id, 0);
                return 0;
            case "CMD_ZONE_CONTROL":
                if (Zones.FirstOrDefault(z => z.Id == attr("ZONE_ID")) is not { } zoneTarget)
                    return UnknownObject;
                // inhibit, de-inhibit, isolate, de-isolate, restore: from which status to which.
                (int from, int to)? change = attr("ACTION") switch
                {
                    0 when zoneTarget.Status == 0 => (0, 1),
                    1 when zoneTarget.Status == 1 => (1, 0),
                    2 when zoneTarget.Status == 0 => (0, 2),
                    3 when zoneTarget.Status == 2 => (2, 0),
                    4 when zoneTarget.Status > 3 && zoneTarget.ProcState == 0 => (zoneTarget.Status, 0),
                    _ => null
                };
                if (change is { } c)
                    zoneTarget.Status = c.to;
                reply.Add(new XElement("ZONE_CONTROL", new XAttribute("ZONE_ID", zoneTarget.Id), new XAttribute("RESULT", change is null ? NotAllowed : 0)));
                if (change is { to: 1 or 2 })
                    Event(change.Value.to == 1 ? 1400 : 1600, zoneTarget.AreaId, zoneTarget.Id);
                return 0;
            case "CMD_CLEAR_ALL_ALERTS":
                foreach (var zone in Zones.Where(z => z.Status > 3 && z.ProcState == 0))
                    zone.Status = 0;
                return 0;
            case "CMD_SILENCE_ALL_BELLS":
                BellsOn = false;
                return 0;
            case "CMD_SET_CLOCK":
                if (!DateTime.TryParseExact((string?)command.Attribute("TIME"), "HHmmssddMMyyyy", null, System.Globalization.DateTimeStyles.None, out var time))
                    return UnknownObject;
                ClockOffset = time - DateTime.Now;
                return 0;
            default:
                return UnknownCommand;
        }
    }

    private int notReady(Area area) => Zones.Count(z => z.AreaId == area.Id && z.ProcState == 1 && z.Status is not (1 or 2));

    /// <summary>A zone opens: in a set area, a normal zone goes into alarm and rings the bells.</summary>
    public void Open(int zoneId)
    {
        lock (this)
        {
            var zone = Zones.First(z => z.Id == zoneId);
            zone.ProcState = 1;
            if (Areas.First(a => a.Id == zone.AreaId).Mode > 0 && zone.Status == 0)
            {
                zone.Status = 5;
                BellsOn = true;
                Event(1000, zone.AreaId, zone.Id);
            }
        }
    }

    /// <summary>A zone closes; an alarm stays until it is restored or cleared.</summary>
    public void Close(int zoneId)
    {
        lock (this)
        {
            var zone = Zones.First(z => z.Id == zoneId);
            zone.ProcState = 0;
            if (zone.Status == 5)
                Event(1100, zone.AreaId, zone.Id);
        }
    }

    public void Tamper(int zoneId)
    {
        lock (this)
        {
            var zone = Zones.First(z => z.Id == zoneId);
            zone.Status = 4;
            Event(1200, zone.AreaId, zone.Id);
        }
    }

    public void Engineer(int mode)
    {
        EngineerMode = mode;
        Event(mode == 0 ? 7004 : 7003, 0, 0);
    }

    /// <summary>Sends an event with its code, area and zone (0 for none) and the panel's time.</summary>
    public void Event(int code, int areaId, int zoneId)
    {
        var ev = new XElement("EVENT", new XAttribute("EV_SEQ", ++_evSeq), new XAttribute("EV_ID", code),
            new XAttribute("TIMESTAMP", (DateTime.Now + ClockOffset).ToString("HHmmssddMMyyyy")));
        if (areaId != 0)
            ev.Add(new XAttribute("AREA_ID", areaId));
        if (zoneId != 0)
            ev.Add(new XAttribute("ZONE_ID", zoneId));
        if (_stream is null)
        {
            Log?.Invoke($"no link, event {code} dropped");
            return;
        }

        _ = Task.Run(async () =>
        {
            try
            {
                await exchange(0x60, _sessionId, xml(ev));
                Log?.Invoke($"event {code} sent");
            }
            catch (Exception e)
            {
                Log?.Invoke($"event {code} failed: {e.Message}");
            }
        });
    }

    public string List()
    {
        lock (this)
            return string.Join(Environment.NewLine, Areas.Select(a => $"area {a.Id} {a.Name} mode {a.Mode}")
                .Concat(Zones.Select(z => $"zone {z.Id} {z.Name} area {z.AreaId} status {z.Status} open {z.ProcState}"))
                .Append($"engineer {EngineerMode} bells {(BellsOn ? "on" : "off")} sessions {Sessions}"));
    }

    private static byte[] xml(XElement element) => [.. Encoding.ASCII.GetBytes(element.ToString(SaveOptions.DisableFormatting)), 0];

    private async Task send(byte id, uint connectionId, uint sptSeq, uint rctSeq, byte[] data8, byte[]? data)
    {
        var bytes = Encode(_key, id, connectionId, sptSeq, rctSeq, AccountCode, 1, data8, data);
        await _stream!.WriteAsync(bytes);
    }

    /// <summary>
    /// A message: 'F', version 1, the count of 16-byte data blocks and the ConnectionID in the plain 16-byte
    /// header; then the sequence numbers, account, receiver id, message id, eight data bytes and the SHA-1 of
    /// the whole message (taken with its own place zeroed), the data blocks, all under AES-256-CBC from offset 16.
    /// </summary>
    public static byte[] Encode(byte[]? key, byte id, uint connectionId, uint sptSeq, uint rctSeq, uint account, uint rctId, byte[] data8, byte[]? data)
    {
        var blocks = data is null ? 0 : (data.Length + 15) / 16;
        var bytes = new byte[64 + blocks * 16];
        bytes[0] = 0x46;
        bytes[1] = 0x01;
        bytes[2] = (byte)(blocks >> 8);
        bytes[3] = (byte)blocks;
        be(connectionId).CopyTo(bytes, 4);
        be(sptSeq).CopyTo(bytes, 16);
        be(rctSeq).CopyTo(bytes, 20);
        be(account).CopyTo(bytes, 24);
        be(rctId).CopyTo(bytes, 28);
        bytes[34] = id;
        data8.CopyTo(bytes, 36);
        data?.CopyTo(bytes, 64);
        SHA1.HashData(bytes).CopyTo(bytes, 44);
        cipher(key).EncryptCbc(bytes.AsSpan(16), new byte[16], PaddingMode.None).CopyTo(bytes, 16);
        return bytes;
    }

    public static async Task<Message> Decode(Stream stream, byte[]? key, CancellationToken token)
    {
        var head = new byte[16];
        await stream.ReadExactlyAsync(head, token);
        if (head[0] != 0x46 || head[1] != 0x01)
            throw new InvalidDataException("not a message");
        var rest = new byte[48 + ((head[2] << 8) | head[3]) * 16];
        await stream.ReadExactlyAsync(rest, token);
        var plain = cipher(key).DecryptCbc(rest, new byte[16], PaddingMode.None);
        byte[] whole = [.. head, .. plain];
        var hash = whole[44..64];
        Array.Clear(whole, 44, 20);
        if (!SHA1.HashData(whole).SequenceEqual(hash))
            throw new InvalidDataException("wrong checksum");
        return new Message(be(head, 4), be(plain, 0), be(plain, 4), plain[18], plain[20..28], plain[48..]);
    }

    private static Aes cipher(byte[]? key)
    {
        var aes = Aes.Create();
        aes.Key = key ?? new byte[32];
        return aes;
    }

    private static byte[] be(uint value) => [(byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value];

    private static uint be(byte[] bytes, int offset) =>
        (uint)(bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3]);
}
