// Stand-in for the fire alarm panels (Midedex 7000m) that driver 088_RunModule polls over Modbus TCP. Written
// from what the driver sends and parses. A request is the MBAP header (transaction id, protocol 0, the length
// of what follows), the unit id and either function 3, read holding registers (start, count), or function 6,
// write single register (address, value), all big-endian; the answer to 3 is the header, unit id, 3, the
// byte count and the registers, the answer to 6 echoes the request, a refusal is the function with bit 7 set
// and an exception code (2 no object at the address, 3 a value the object does not take). The system's
// memory holds one status word per object at the object's system address (panel N at N-1, CAN 80, printer
// 128, PSU 144, modules 160, BUI 320, LED boards 576, IO-module devices 1088, loops 2368, detection zones
// 2432, alarm zones 3456, protection zones 4480, loop devices 5504 on, as the configuration file numbers
// them); 0xFFFF where no object stands. A written value is a command to the object at that address: it
// changes the object's word, and the panel's word sums up the others.
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;

namespace MidedexPanel;

public class MidedexSystem
{
    public const int Memory = 17664;
    public enum Kind { Panel, Can, Printer, Psu, Module, Bui, Ledboard, BioDevice, Loop, Dzone, Azone, Pzone, LoopDevice }
    public record Unit(int Address, Kind Kind, string Label);

    const ushort DISABLED = 0x01, INHIBITED = 0x02, FAULT = 0x04, ACTIVE = 0x08, DELAYED = 0x10, SUPPRESSED = 0x20;
    // Panel bits of its own: evacuation, the buzzers, night mode.
    const ushort EVACUATION = 0x40, BUZZER = 0x100, NIGHT = 0x200;
    static readonly Dictionary<string, int> LoopDeviceTypes = new()
    {
        ["heat-detector"] = 1, ["smoke-detector"] = 2, ["manual-call-point"] = 3, ["combined-detector"] = 4,
        ["gas-detector"] = 5, ["input-output"] = 6, ["sounder-device"] = 7
    };

    readonly ushort[] _words = Enumerable.Repeat((ushort)0xFFFF, Memory).ToArray();
    readonly TcpListener _listener;
    public Dictionary<int, Unit> Items { get; } = [];
    public IPEndPoint EndPoint => (IPEndPoint)_listener.LocalEndpoint;
    /// <summary>The commands written, as (address, value), in order.</summary>
    public List<(int Address, ushort Value)> Commands { get; } = [];

    public MidedexSystem(string configFile, int port)
    {
        var config = XElement.Load(configFile);
        var cluster = (string?)config.Element("system-cluster") == "yes";
        foreach (var panel in config.Elements("system-panel"))
        {
            var panelNumber = (int)panel.Element("panel-number")!;
            add(panelNumber - 1, Kind.Panel, (string?)panel.Element("panel-label"));
            add(144 + panelNumber - 1, Kind.Psu, "PSU");
            if ((string?)panel.Element("panel-printer") == "yes") add(128 + panelNumber - 1, Kind.Printer, "Printer");
            if (cluster) add(80 + (panelNumber - 1) * 3, Kind.Can, "CAN");
            foreach (var z in panel.Elements("detection-zones").Elements("detection-zone")) add(2432 + (int)z.Element("zone-number")! - 1, Kind.Dzone, (string?)z.Element("zone-label"));
            foreach (var z in panel.Elements("alarm-zones").Elements("alarm-zone")) add(3456 + (int)z.Element("zone-number")! - 1, Kind.Azone, (string?)z.Element("zone-label"));
            foreach (var z in panel.Elements("protection-zones").Elements("protection-zone")) add(4480 + (int)z.Element("zone-number")! - 1, Kind.Pzone, (string?)z.Element("zone-label"));
            foreach (var b in panel.Elements("panel-buis").Elements("panel-bui"))
            {
                add(320 + (panelNumber - 1) * 16 + (int)b.Element("bui-number")!, Kind.Bui, (string?)b.Element("bui-label"));
                foreach (var l in b.Elements("bui-ledboards").Elements("led-boards").Elements("led-board"))
                    add(576 + (panelNumber - 1) * 32 + (int)l.Element("ledboard-number")! - 1, Kind.Ledboard, "LED board");
            }
            foreach (var m in panel.Elements("panel-modules").Elements("panel-module"))
            {
                var moduleNumber = (int)m.Element("module-number")!;
                add(160 + (panelNumber - 1) * 10 + moduleNumber - 1, Kind.Module, (string?)m.Element("module-label"));
                // An input device says so and gives its kind (7, general input) in bits 8-10; an output its kind (5).
                foreach (var d in m.Elements("bio-devices").Elements())
                    add(1088 + (panelNumber - 1) * 80 + (moduleNumber - 1) * 8 + (int)d.Element("device-number")! - 1, Kind.BioDevice, (string?)d.Element("device-label"),
                        d.Name.LocalName == "monitored-input" ? 0x780 : 0x500);
                foreach (var loop in m.Elements("module-loops").Elements("module-loop"))
                {
                    var loopNumber = (int)loop.Element("loop-number")!;
                    add(2367 + loopNumber, Kind.Loop, (string?)loop.Element("loop-label"));
                    // A loop device gives its type in bits 6-8.
                    foreach (var d in loop.Elements("loop-devices").Elements())
                        add(5503 + (loopNumber - 1) * 210 + (int)d.Element("device-number")!, Kind.LoopDevice, (string?)d.Element("device-label"),
                            LoopDeviceTypes.GetValueOrDefault(d.Name.LocalName) << 6);
                }
            }
        }
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
    }

    void add(int address, Kind kind, string? label, int word = 0)
    {
        Items[address] = new Unit(address, kind, label ?? kind.ToString());
        _words[address] = (ushort)word;
    }

    public ushort this[int address] { get { lock (_words) return _words[address]; } }

    /// <summary>Sets an object's word (a panel's: its own bits) and sums the panels up anew.</summary>
    public void Set(int address, ushort word)
    {
        lock (_words)
        {
            if (!Items.ContainsKey(address)) throw new ArgumentException($"no object at {address}");
            _words[address] = word;
            summarize();
        }
    }

    public void Change(int address, Func<ushort, int> change) { lock (_words) Set(address, (ushort)change(_words[address])); }

    /// <summary>A detection zone reports fire; the buzzers sound.</summary>
    public void Fire(int zone)
    {
        lock (_words)
        {
            Change(2432 + zone - 1, w => w | ACTIVE);
            foreach (var panel in of(Kind.Panel)) Change(panel.Address, w => w | BUZZER);
        }
    }

    IEnumerable<Unit> of(params Kind[] kinds) => Items.Values.Where(i => kinds.Contains(i.Kind));

    /// <summary>A panel's word: what its objects report, and its own bits.</summary>
    void summarize()
    {
        bool any(ushort bits, params Kind[] kinds) => of(kinds).Any(i => (_words[i.Address] & bits) != 0);
        var faulty = new[] { Kind.Can, Kind.Printer, Kind.Psu, Kind.Module, Kind.Bui, Kind.Ledboard, Kind.BioDevice, Kind.Loop, Kind.LoopDevice };
        var sum = (any(ACTIVE, Kind.Dzone, Kind.LoopDevice, Kind.BioDevice) ? 0x01 : 0)
            | (any(FAULT, faulty) ? 0x02 : 0)
            | (any(DISABLED | INHIBITED, Items.Values.Select(i => i.Kind).Where(k => k != Kind.Panel).ToArray()) ? 0x04 : 0)
            | (any(ACTIVE, Kind.Azone) ? 0x08 : 0) | (any(DELAYED, Kind.Azone) ? 0x10 : 0) | (any(SUPPRESSED, Kind.Azone) ? 0x20 : 0)
            | (any(ACTIVE | DELAYED, Kind.Pzone) ? 0x80 : 0);
        foreach (var panel in of(Kind.Panel))
            _words[panel.Address] = (ushort)(_words[panel.Address] & (EVACUATION | BUZZER | NIGHT) | sum);
    }

    /// <summary>Carries out a command written to an object; false when the object does not take it.</summary>
    public bool Command(int address, ushort value)
    {
        lock (_words)
        {
            Commands.Add((address, value));
            var word = _words[address];
            switch (Items[address].Kind)
            {
                case Kind.Panel:
                    if ((value & ~0x13B) != 0 || value == 0) return false;
                    if ((value & 0x01) != 0)
                    {
                        foreach (var i in of(Kind.Dzone)) _words[i.Address] &= unchecked((ushort)~(ACTIVE | DELAYED));
                        foreach (var i in of(Kind.LoopDevice, Kind.BioDevice)) _words[i.Address] &= unchecked((ushort)~ACTIVE);
                        word &= unchecked((ushort)~EVACUATION);
                    }
                    if ((value & 0x02) != 0)
                        foreach (var i in of(Kind.Can, Kind.Printer, Kind.Psu, Kind.Module, Kind.Bui, Kind.Loop).Where(i => (_words[i.Address] & DISABLED) == 0))
                            _words[i.Address] = 0;
                    foreach (var i in of(Kind.Azone))
                    {
                        if ((value & 0x08) != 0 && (_words[i.Address] & DELAYED) != 0) _words[i.Address] = (ushort)(_words[i.Address] & ~DELAYED | ACTIVE);
                        if ((value & 0x20) != 0 && (_words[i.Address] & ACTIVE) != 0) _words[i.Address] = (ushort)(_words[i.Address] & ~ACTIVE | SUPPRESSED);
                    }
                    if ((value & 0x100) != 0) word &= unchecked((ushort)~BUZZER);
                    break;
                case Kind.Can or Kind.Printer or Kind.Psu or Kind.Module or Kind.Bui or Kind.Loop:
                    if (value == DISABLED) word |= DISABLED;
                    else if (value == FAULT) word &= DISABLED;
                    else return false;
                    break;
                case Kind.LoopDevice or Kind.BioDevice:
                    // The type (loop devices, bits 6-8) and the kind (IO-module devices, bits 7-10) stay.
                    var keep = Items[address].Kind == Kind.LoopDevice ? 0x1C0 : 0x780;
                    if (value == DISABLED) word |= DISABLED;
                    else if (value == INHIBITED) word ^= INHIBITED;
                    else if (value == FAULT) word = (ushort)(word & (keep | 0x3B));
                    else if (value == 0x20) word &= unchecked((ushort)~0x20);
                    else return false;
                    break;
                case Kind.Dzone or Kind.Azone or Kind.Pzone:
                    // Zone commands are values: 1 disable, 2 inhibit or release, 3 activate.
                    if (value == 1) word = DISABLED;
                    else if (value == 2) word ^= INHIBITED;
                    else if (value == 3) word = (ushort)(word & ~DISABLED | ACTIVE);
                    else return false;
                    break;
                default:
                    return false;
            }
            _words[address] = word;
            summarize();
            return true;
        }
    }

    public async Task Run(CancellationToken token)
    {
        using var stop = token.Register(_listener.Stop);
        try
        {
            while (!token.IsCancellationRequested)
                _ = serve(await _listener.AcceptTcpClientAsync(token), token);
        }
        catch (Exception) when (token.IsCancellationRequested) { }
    }

    async Task serve(TcpClient client, CancellationToken token)
    {
        using var _ = client;
        var stream = client.GetStream();
        try
        {
            var header = new byte[6];
            while (true)
            {
                await stream.ReadExactlyAsync(header, token);
                var pdu = new byte[header[4] << 8 | header[5]];
                await stream.ReadExactlyAsync(pdu, token);
                await stream.WriteAsync(answer(header, pdu), token);
            }
        }
        catch (Exception) { }
    }

    /// <summary>The answer to one request (header and unit id, function, data).</summary>
    public byte[] answer(byte[] header, byte[] pdu)
    {
        byte[] reply(params byte[] body) => [header[0], header[1], 0, 0, (byte)((body.Length + 1) >> 8), (byte)(body.Length + 1), pdu[0], .. body];
        int word(int i) => pdu[i] << 8 | pdu[i + 1];
        if (pdu.Length < 6) return reply((byte)(pdu[1] | 0x80), 3);
        var (function, address, value) = (pdu[1], word(2), word(4));
        if (function == 3)
        {
            if (value < 1 || value > 125 || address + value > Memory) return reply(0x83, 2);
            var data = new byte[value * 2];
            for (var i = 0; i < value; i++) (data[2 * i], data[2 * i + 1]) = ((byte)(this[address + i] >> 8), (byte)this[address + i]);
            return reply([3, (byte)data.Length, .. data]);
        }
        if (function == 6)
        {
            if (!Items.ContainsKey(address)) return reply(0x86, 2);
            Console.WriteLine($"command {value:X4} to {address} {Items[address].Kind} {Items[address].Label}");
            return Command(address, (ushort)value) ? reply(pdu[1..]) : reply(0x86, 3);
        }
        return reply((byte)(function | 0x80), 1);
    }
}
