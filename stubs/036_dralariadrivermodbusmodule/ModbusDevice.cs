// Stand-in for a Modbus slave device that driver 036_dralariadrivermodbusmodule reaches over Modbus
// TCP or UDP: slaves 1..N, each with coils, discrete inputs, input and holding registers (SIZE of
// each, all 0 at start), kept in memory. Written from what the driver sends and parses: the MBAP
// header (transaction id echoed, protocol 0, length, unit id), function codes 1 and 2 (bits, least
// significant first), 3 and 4 (big-endian words), 15 and 16 (writes, echoing address and count);
// exception answers 1 (function), 2 (address beyond the table), 3 (count or byte count) and 11
// (no such slave).
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;

namespace ModbusSlave;

public class ModbusDevice
{
    public record Slave(bool[] Coils, bool[] DiscreteInputs, ushort[] InputRegisters, ushort[] HoldingRegisters);

    public Dictionary<byte, Slave> Slaves { get; } = [];
    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;
    /// <summary>Each write of the master: slave, table, address, values.</summary>
    public event Action<byte, string, int, string>? Written;
    private readonly TcpListener _listener;
    private readonly object _lock = new();

    public ModbusDevice(int port, int slaves, int size)
    {
        for (byte s = 1; s <= slaves; s++)
            Slaves[s] = new Slave(new bool[size], new bool[size], new ushort[size], new ushort[size]);
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
    }

    public async Task Run(CancellationToken token)
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
        _ = Task.Run(async () =>
        {
            while (!token.IsCancellationRequested)
            {
                var request = await udp.ReceiveAsync(token);
                if (Answer(request.Buffer) is { } answer) await udp.SendAsync(answer, request.RemoteEndPoint, token);
            }
        }, token);
        using var stop = token.Register(_listener.Stop);
        while (!token.IsCancellationRequested)
        {
            var client = await _listener.AcceptTcpClientAsync(token);
            _ = Task.Run(async () =>
            {
                using (client)
                    try
                    {
                        var stream = client.GetStream();
                        var header = new byte[7];
                        while (true)
                        {
                            await stream.ReadExactlyAsync(header, token);
                            var frame = new byte[6 + Math.Max(1, (int)BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4)))];
                            header.CopyTo(frame, 0);
                            await stream.ReadExactlyAsync(frame.AsMemory(7), token);
                            if (Answer(frame) is { } answer) await stream.WriteAsync(answer, token);
                        }
                    }
                    catch (Exception e) when (e is IOException or OperationCanceledException) { }
            }, token);
        }
    }

    public void Set(byte slave, string table, int address, int value)
    {
        lock (_lock)
        {
            var s = Slaves[slave];
            switch (table)
            {
                case "coil": s.Coils[address] = value != 0; break;
                case "discrete": s.DiscreteInputs[address] = value != 0; break;
                case "input": s.InputRegisters[address] = (ushort)value; break;
                case "holding": s.HoldingRegisters[address] = (ushort)value; break;
                default: throw new ArgumentException(table);
            }
        }
    }

    /// <summary>
    /// The answer to one MBAP frame; null for a frame of another protocol, which is dropped.
    /// </summary>
    public byte[]? Answer(byte[] frame)
    {
        if (frame.Length < 8 || BinaryPrimitives.ReadUInt16BigEndian(frame.AsSpan(2)) != 0)
            return null;
        byte unit = frame[6];
        ReadOnlySpan<byte> pdu = frame.AsSpan(7);
        byte[] answer;
        lock (_lock)
            answer = !Slaves.TryGetValue(unit, out var slave) ? [(byte)(pdu[0] | 0x80), 11] : serve(slave, unit, pdu);
        byte[] reply = [frame[0], frame[1], 0, 0, (byte)((answer.Length + 1) >> 8), (byte)(answer.Length + 1), unit, .. answer];
        return reply;
    }

    private byte[] serve(Slave slave, byte unit, ReadOnlySpan<byte> pdu)
    {
        byte function = pdu[0];
        byte[] error(byte code) => [(byte)(function | 0x80), code];
        // Functions 5 and 6, the single-coil and single-register writes of the Modbus standard,
        // get exception 1 here as if unknown. Only the multiple-write forms 15 and 16 change the
        // tables.
        if (function is not (1 or 2 or 3 or 4 or 15 or 16))
            return error(1);
        if (pdu.Length < 5)
            return error(3);
        int address = BinaryPrimitives.ReadUInt16BigEndian(pdu[1..]);
        int count = BinaryPrimitives.ReadUInt16BigEndian(pdu[3..]);
        int size = function is 1 or 15 ? slave.Coils.Length : function == 2 ? slave.DiscreteInputs.Length
            : function == 4 ? slave.InputRegisters.Length : slave.HoldingRegisters.Length;
        int most = function switch { 1 or 2 => 2000, 3 or 4 => 125, 15 => 1968, _ => 123 };
        int bytes = function is 15 or 16 && pdu.Length > 5 ? pdu[5] : -1;
        if (count < 1 || count > most || function == 15 && (bytes != (count + 7) / 8 || pdu.Length < 6 + bytes)
            || function == 16 && (bytes != count * 2 || pdu.Length < 6 + bytes))
            return error(3);
        if (address + count > size)
            return error(2);
        switch (function)
        {
            case 1 or 2:
                var bits = function == 1 ? slave.Coils : slave.DiscreteInputs;
                var packed = new byte[(count + 7) / 8];
                for (int i = 0; i < count; i++)
                    if (bits[address + i]) packed[i / 8] |= (byte)(1 << (i % 8));
                return [function, (byte)packed.Length, .. packed];
            case 3 or 4:
                var words = function == 3 ? slave.HoldingRegisters : slave.InputRegisters;
                var data = new byte[count * 2];
                for (int i = 0; i < count; i++)
                    BinaryPrimitives.WriteUInt16BigEndian(data.AsSpan(i * 2), words[address + i]);
                return [function, (byte)data.Length, .. data];
            case 15:
                for (int i = 0; i < count; i++)
                    slave.Coils[address + i] = (pdu[6 + i / 8] >> (i % 8) & 1) == 1;
                Written?.Invoke(unit, "coil", address, string.Join(' ', slave.Coils.Skip(address).Take(count).Select(b => b ? 1 : 0)));
                return pdu[..5].ToArray();
            default:
                for (int i = 0; i < count; i++)
                    slave.HoldingRegisters[address + i] = BinaryPrimitives.ReadUInt16BigEndian(pdu[(6 + i * 2)..]);
                Written?.Invoke(unit, "holding", address, string.Join(' ', slave.HoldingRegisters.Skip(address).Take(count)));
                return pdu[..5].ToArray();
        }
    }
}
