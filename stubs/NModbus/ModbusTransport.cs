// Stand-in for NModbus's transports: Modbus TCP (MBAP header) over a stream or UDP datagrams, and
// the serial RTU (CRC-16) and ASCII (LRC) framings over a port's stream. One request at a time;
// timeouts, retries and old TCP answers as the transport's settings say.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace NModbus;

public interface IModbusTransport : IDisposable
{
    int ReadTimeout { get; set; }
    int WriteTimeout { get; set; }
    int Retries { get; set; }
    int WaitToRetryMilliseconds { get; set; }
    uint RetryOnOldResponseThreshold { get; set; }
}

internal abstract class ModbusTransport(IModbusLogger? logger) : IModbusTransport
{
    private readonly SemaphoreSlim _lock = new(1, 1);

    /// <summary>
    /// Milliseconds; -1 waits without end.
    /// </summary>
    public int ReadTimeout { get; set; } = -1;
    public int WriteTimeout { get; set; } = -1;
    public int Retries { get; set; } = 3;
    public int WaitToRetryMilliseconds { get; set; } = 250;
    public uint RetryOnOldResponseThreshold { get; set; } = 3;

    /// <summary>
    /// Sends the request PDU to the slave and returns the answer's PDU. A slave that is busy (code
    /// 6) or acknowledges only (code 5), and a failed or timed out exchange, are retried; any other
    /// exception answer throws SlaveException.
    /// </summary>
    internal async Task<byte[]> RequestAsync(byte slave, byte[] pdu)
    {
        await _lock.WaitAsync();
        try
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    log("TX", slave, pdu);
                    byte[] answer = await ExchangeAsync(slave, pdu);
                    log("RX", slave, answer);
                    if (answer.Length == 0 || (answer[0] & 0x7F) != pdu[0])
                        throw new IOException($"Answer of function {(answer.Length > 0 ? answer[0] : 0)} to a request of function {pdu[0]}");
                    if ((answer[0] & 0x80) == 0)
                        return answer;
                    byte code = answer.Length > 1 ? answer[1] : (byte)0;
                    if (code is not (5 or 6) || attempt >= Retries)
                        throw new SlaveException(slave, answer[0], code);
                }
                catch (Exception e) when (e is IOException or SocketException or TimeoutException && attempt < Retries)
                {
                    logger?.Log(LoggingLevel.Warning, $"Modbus request to {slave} failed, retrying: {e.Message}");
                }
                await Task.Delay(WaitToRetryMilliseconds);
            }
        }
        finally
        {
            _lock.Release();
        }
    }

    protected abstract Task<byte[]> ExchangeAsync(byte slave, byte[] pdu);

    /// <summary>
    /// Runs one read or write within its timeout; a timeout is an IOException, as a socket's is.
    /// </summary>
    protected static async Task<T> WithinAsync<T>(int timeout, Func<CancellationToken, Task<T>> io)
    {
        using var cts = timeout > 0 ? new CancellationTokenSource(timeout) : new CancellationTokenSource();
        try
        {
            return await io(cts.Token);
        }
        catch (OperationCanceledException) when (cts.IsCancellationRequested)
        {
            throw new IOException($"Modbus exchange timed out after {timeout} ms");
        }
    }

    protected static async Task<byte[]> ReadExactlyAsync(Stream stream, int count, int timeout) =>
        await WithinAsync(timeout, async token =>
        {
            var buffer = new byte[count];
            await stream.ReadExactlyAsync(buffer, token);
            return buffer;
        });

    protected static Task WriteAsync(Stream stream, byte[] frame, int timeout) =>
        WithinAsync(timeout, async token =>
        {
            await stream.WriteAsync(frame, token);
            return true;
        });

    private void log(string direction, byte slave, byte[] pdu)
    {
        if (logger?.ShouldLog(LoggingLevel.Trace) == true)
            logger.Log(LoggingLevel.Trace, $"{direction} {slave}: {Convert.ToHexString(pdu)}");
    }

    public virtual void Dispose() => _lock.Dispose();
}

/// <summary>
/// The MBAP header: transaction id, protocol id 0, the length of the unit id and PDU, the unit id.
/// </summary>
internal abstract class MbapTransport(IModbusLogger? logger) : ModbusTransport(logger)
{
    private ushort _transactionId;

    protected override async Task<byte[]> ExchangeAsync(byte slave, byte[] pdu)
    {
        ushort id = ++_transactionId;
        var frame = new byte[7 + pdu.Length];
        BinaryPrimitives.WriteUInt16BigEndian(frame, id);
        BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(4), (ushort)(pdu.Length + 1));
        frame[6] = slave;
        pdu.CopyTo(frame, 7);
        await SendAsync(frame);
        while (true)
        {
            byte[] answer = await ReceiveAsync();
            ushort answerId = BinaryPrimitives.ReadUInt16BigEndian(answer);
            if (BinaryPrimitives.ReadUInt16BigEndian(answer.AsSpan(2)) != 0 || answer[6] != slave)
                throw new IOException($"Answer of another protocol or unit ({answer[6]}) to unit {slave}");
            if (answerId == id)
                return answer[7..];
            // An answer to an earlier, timed out request is skipped while it is recent enough.
            if ((ushort)(id - answerId) > RetryOnOldResponseThreshold)
                throw new IOException($"Answer of transaction {answerId} to transaction {id}");
        }
    }

    protected abstract Task SendAsync(byte[] frame);

    /// <summary>
    /// One whole frame, header included.
    /// </summary>
    protected abstract Task<byte[]> ReceiveAsync();
}

internal sealed class TcpTransport(Stream stream, IModbusLogger? logger) : MbapTransport(logger)
{
    protected override Task SendAsync(byte[] frame) => WriteAsync(stream, frame, WriteTimeout);

    protected override async Task<byte[]> ReceiveAsync()
    {
        byte[] header = await ReadExactlyAsync(stream, 7, ReadTimeout);
        int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4));
        if (length < 2)
            throw new IOException($"Frame length {length} holds no PDU");
        return [.. header, .. await ReadExactlyAsync(stream, length - 1, ReadTimeout)];
    }

    public override void Dispose()
    {
        stream.Dispose();
        base.Dispose();
    }
}

internal sealed class UdpTransport(UdpClient client, IModbusLogger? logger) : MbapTransport(logger)
{
    protected override Task SendAsync(byte[] frame) =>
        WithinAsync(WriteTimeout, async token => await client.SendAsync(frame, token));

    protected override async Task<byte[]> ReceiveAsync()
    {
        byte[] datagram = await WithinAsync(ReadTimeout, async token => (await client.ReceiveAsync(token)).Buffer);
        if (datagram.Length < 8 || BinaryPrimitives.ReadUInt16BigEndian(datagram.AsSpan(4)) != datagram.Length - 6)
            throw new IOException($"Datagram of {datagram.Length} bytes is no Modbus frame");
        return datagram;
    }

    public override void Dispose()
    {
        client.Dispose();
        base.Dispose();
    }
}

/// <summary>
/// RTU: the slave address, the PDU and a CRC-16 (polynomial 0xA001, low byte first). ASCII: ':',
/// the slave address, PDU and LRC as hex digits, CR LF.
/// </summary>
internal sealed class SerialTransport(Stream stream, bool ascii, IModbusLogger? logger) : ModbusTransport(logger)
{
    protected override async Task<byte[]> ExchangeAsync(byte slave, byte[] pdu)
    {
        byte[] message = [slave, .. pdu];
        await WriteAsync(stream, ascii ? Encoding.ASCII.GetBytes($":{Convert.ToHexString([.. message, Lrc(message)])}\r\n") : [.. message, .. crcBytes(message)], WriteTimeout);
        byte[] answer = ascii ? await readAsciiAsync() : await readRtuAsync();
        if (answer[0] != slave)
            throw new IOException($"Answer of slave {answer[0]} to slave {slave}");
        return answer[1..];
    }

    private async Task<byte[]> readRtuAsync()
    {
        byte[] head = await ReadExactlyAsync(stream, 2, ReadTimeout);
        // What follows the function code: an exception code, a byte count and its bytes, or the
        // echoed address and value or count of a write; then the CRC.
        byte[] body;
        if ((head[1] & 0x80) != 0)
            body = await ReadExactlyAsync(stream, 1 + 2, ReadTimeout);
        else if (head[1] is >= 1 and <= 4)
        {
            byte[] count = await ReadExactlyAsync(stream, 1, ReadTimeout);
            body = [.. count, .. await ReadExactlyAsync(stream, count[0] + 2, ReadTimeout)];
        }
        else
            body = await ReadExactlyAsync(stream, 4 + 2, ReadTimeout);
        byte[] frame = [.. head, .. body];
        byte[] message = frame[..^2];
        if (!crcBytes(message).AsSpan().SequenceEqual(frame.AsSpan(^2)))
            throw new IOException("RTU frame fails its CRC");
        return message;
    }

    private async Task<byte[]> readAsciiAsync()
    {
        var line = new StringBuilder();
        while (!line.ToString().EndsWith("\r\n"))
            line.Append((char)(await ReadExactlyAsync(stream, 1, ReadTimeout))[0]);
        string text = line.ToString().Trim();
        if (!text.StartsWith(':') || text.Length < 7 || text.Length % 2 == 0)
            throw new IOException($"'{text}' is no ASCII frame");
        byte[] frame = Convert.FromHexString(text[1..]);
        if (Lrc(frame[..^1]) != frame[^1])
            throw new IOException("ASCII frame fails its LRC");
        return frame[..^1];
    }

    internal static ushort Crc(byte[] data)
    {
        ushort crc = 0xFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++)
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
        }
        return crc;
    }

    private static byte[] crcBytes(byte[] data) => [(byte)Crc(data), (byte)(Crc(data) >> 8)];

    /// <summary>
    /// The two's complement of the bytes' sum.
    /// </summary>
    internal static byte Lrc(byte[] data) => (byte)-data.Aggregate(0, (sum, b) => sum + b);

    public override void Dispose()
    {
        stream.Dispose();
        base.Dispose();
    }
}
