// Stand-in for NModbus's master: each call builds the request PDU of its function code, the
// transport frames and sends it, and the answer's PDU is parsed into bits or registers.
using System.Buffers.Binary;

namespace NModbus;

public interface IModbusMaster : IDisposable
{
    IModbusTransport Transport { get; }
    Task<bool[]> ReadCoilsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    Task<bool[]> ReadInputsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value);
    Task WriteMultipleCoilsAsync(byte slaveAddress, ushort startAddress, bool[] data);
    Task WriteMultipleRegistersAsync(byte slaveAddress, ushort startAddress, ushort[] data);
}

/// <summary>
/// The exception answer of a slave: the function code with its top bit set and the exception code.
/// </summary>
public class SlaveException : Exception
{
    public SlaveException(byte slaveAddress, byte functionCode, byte slaveExceptionCode)
        : base($"Slave {slaveAddress} answered function {functionCode & 0x7F} with exception code {slaveExceptionCode}")
    {
        SlaveAddress = slaveAddress;
        FunctionCode = functionCode;
        SlaveExceptionCode = slaveExceptionCode;
    }

    public byte SlaveAddress { get; }
    public byte FunctionCode { get; }
    public byte SlaveExceptionCode { get; }
}

internal sealed class ModbusMaster(ModbusTransport transport) : IModbusMaster
{
    internal const byte ReadCoils = 1, ReadInputs = 2, ReadHoldingRegisters = 3, ReadInputRegisters = 4,
        WriteSingleRegister = 6, WriteMultipleCoils = 15, WriteMultipleRegisters = 16;

    public IModbusTransport Transport => transport;

    /// <summary>
    /// NModbus rejects a numberOfPoints outside 1 to 2000 for coils and inputs, and outside 1 to
    /// 125 for registers, with an ArgumentException before anything is sent; this stub makes no
    /// such check and sends any count, zero included.
    /// </summary>
    public async Task<bool[]> ReadCoilsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints) =>
        toBits(await transport.RequestAsync(slaveAddress, range(ReadCoils, startAddress, numberOfPoints)), numberOfPoints);

    public async Task<bool[]> ReadInputsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints) =>
        toBits(await transport.RequestAsync(slaveAddress, range(ReadInputs, startAddress, numberOfPoints)), numberOfPoints);

    public async Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints) =>
        toRegisters(await transport.RequestAsync(slaveAddress, range(ReadHoldingRegisters, startAddress, numberOfPoints)), numberOfPoints);

    public async Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints) =>
        toRegisters(await transport.RequestAsync(slaveAddress, range(ReadInputRegisters, startAddress, numberOfPoints)), numberOfPoints);

    public Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value) =>
        transport.RequestAsync(slaveAddress, range(WriteSingleRegister, registerAddress, value));

    /// <summary>
    /// NModbus throws for null data and for more than 1968 coils (123 registers in
    /// WriteMultipleRegistersAsync) before sending; this stub frames whatever length it is given.
    /// </summary>
    public Task WriteMultipleCoilsAsync(byte slaveAddress, ushort startAddress, bool[] data)
    {
        var bytes = new byte[(data.Length + 7) / 8];
        for (int i = 0; i < data.Length; i++)
            if (data[i]) bytes[i / 8] |= (byte)(1 << (i % 8));
        return transport.RequestAsync(slaveAddress, [.. range(WriteMultipleCoils, startAddress, (ushort)data.Length), (byte)bytes.Length, .. bytes]);
    }

    public Task WriteMultipleRegistersAsync(byte slaveAddress, ushort startAddress, ushort[] data)
    {
        var bytes = new byte[data.Length * 2];
        for (int i = 0; i < data.Length; i++)
            BinaryPrimitives.WriteUInt16BigEndian(bytes.AsSpan(i * 2), data[i]);
        return transport.RequestAsync(slaveAddress, [.. range(WriteMultipleRegisters, startAddress, (ushort)data.Length), (byte)bytes.Length, .. bytes]);
    }

    public void Dispose() => transport.Dispose();

    /// <summary>
    /// A function code followed by two big-endian words: an address and a count or a value.
    /// </summary>
    private static byte[] range(byte function, ushort address, ushort value) =>
        [function, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value];

    /// <summary>
    /// Bits come least significant first in each byte after the byte count.
    /// </summary>
    private static bool[] toBits(byte[] pdu, int count)
    {
        if (pdu.Length < 2 || pdu[1] < (count + 7) / 8 || pdu.Length < 2 + pdu[1])
            throw new IOException($"Response of function {pdu[0]} holds too few bytes");
        return Enumerable.Range(0, count).Select(i => (pdu[2 + i / 8] >> (i % 8) & 1) == 1).ToArray();
    }

    private static ushort[] toRegisters(byte[] pdu, int count)
    {
        if (pdu.Length < 2 || pdu[1] != count * 2 || pdu.Length < 2 + pdu[1])
            throw new IOException($"Response of function {pdu[0]} holds {(pdu.Length < 2 ? 0 : pdu[1])} bytes for {count} registers");
        return Enumerable.Range(0, count).Select(i => BinaryPrimitives.ReadUInt16BigEndian(pdu.AsSpan(2 + i * 2))).ToArray();
    }
}
