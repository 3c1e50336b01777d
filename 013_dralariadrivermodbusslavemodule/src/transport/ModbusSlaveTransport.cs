/*
 * Runs a Modbus TCP slave. StartServerAsync opens the listener and turns an unbounded channel into
 * the event stream, acceptClients starts one serveClient loop per connection, and each loop reads
 * whole MBAP frames and lets answerAsync build the reply. Holding register reads and
 * single-register writes are checked against the repository's device and register list. The
 * connect and disconnect of every client are reported as status events too. Dispose and the
 * caller's token both end the stream through one linked cancellation.
 */
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.driver.modbus_slave.module.services.repository;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.transport;

/// <summary>
/// Modbus TCP server on ip:port serving the holding registers of the repository's devices, the
/// device chosen by the MBAP unit identifier. A write is answered only once its request has been
/// taken from the stream and the consumer has asked for the next event, so the value is stored
/// before the master sees the echo.
/// </summary>
internal sealed class ModbusSlaveTransport : IModbusSlaveTransport
{
    /// <summary>
    /// Modbus exception codes sent in error responses.
    /// </summary>
    private const byte IllegalFunction = 0x01;
    private const byte IllegalDataAddress = 0x02;
    private const byte IllegalDataValue = 0x03;
    private const byte TargetDeviceFailedToRespond = 0x0B;

    private readonly string _ip;
    private readonly int _port;
    private readonly ILogger<ModbusSlaveTransport> _logger;
    private readonly IModbusSlaveRepository _repository;
    private readonly CancellationTokenSource _stop = new();
    private TcpListener? _listener;

    public ModbusSlaveTransport(string ip, int port, ILogger<ModbusSlaveTransport> logger, IModbusSlaveRepository repository)
    {
        _ip = ip;
        _port = port;
        _logger = logger;
        _repository = repository;
    }

    public async IAsyncEnumerable<IModbusSlaveEvent> StartServerAsync([EnumeratorCancellation] CancellationToken token)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token, _stop.Token);
        // Each event travels with an optional completion source; only writes carry one, and it is
        // completed once the consumer comes back for the next item.
        var events = Channel.CreateUnbounded<(IModbusSlaveEvent Event, TaskCompletionSource? Taken)>();
        _listener = new TcpListener(IPAddress.Parse(_ip), _port);
        try
        {
            _listener.Start();
        }
        catch (SocketException e)
        {
            _logger.LogError(Constants.LogId, e, "Modbus slave cannot listen on {0}:{1}", _ip, _port);
            throw;
        }
        _logger.LogInformation(Constants.LogId, "Modbus slave listens on {0}:{1}", _ip, _port);
        // Accepting runs unawaited; its errors end in its own catch, and the linked token stops it
        // when the stream ends.
        _ = acceptClients(_listener, events.Writer, cts.Token);
        try
        {
            await foreach (var (ev, taken) in events.Reader.ReadAllAsync(cts.Token))
            {
                yield return ev;
                // Reached only when the consumer asks for the next event, after it has handled ev;
                // this releases the client waiting to answer that write.
                taken?.TrySetResult();
            }
        }
        finally
        {
            // Runs when the consumer stops early or cancellation ends the loop; cancelling also
            // makes pending write answers fail, which closes their client loops.
            cts.Cancel();
            _listener.Stop();
        }
    }

    private async Task acceptClients(TcpListener listener, ChannelWriter<(IModbusSlaveEvent, TaskCompletionSource?)> events, CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                TcpClient client = await listener.AcceptTcpClientAsync(token);
                _ = serveClient(client, events, token);
            }
        }
        catch (Exception e) when (e is OperationCanceledException or SocketException or ObjectDisposedException)
        {
            _logger.LogDebug(Constants.LogId, "Modbus slave stops accepting: {0}", e.Message);
        }
    }

    private async Task serveClient(TcpClient client, ChannelWriter<(IModbusSlaveEvent, TaskCompletionSource?)> events, CancellationToken token)
    {
        // A fresh id per connection pairs the connect and disconnect events of one client.
        string clientId = Guid.NewGuid().ToString();
        string remote = client.Client.RemoteEndPoint?.ToString() ?? "";
        await events.WriteAsync((new ModbusClientStatusEvent(clientId, remote, true), null), token);
        try
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var header = new byte[7];
                while (!token.IsCancellationRequested)
                {
                    await stream.ReadExactlyAsync(header, token);
                    // Bytes 4–5 of the 7-byte header hold the big-endian length of the unit id
                    // plus the PDU. For a read request the length is 6, so the frame is 12 bytes
                    // and 5 more bytes follow the header; a length of 0 is raised to 1, so nothing
                    // more is read.
                    int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4));
                    // The length counts the unit identifier, which the header already holds.
                    var frame = new byte[6 + Math.Max(length, 1)];
                    header.CopyTo(frame, 0);
                    await stream.ReadExactlyAsync(frame.AsMemory(7), token);
                    byte[]? answer = await answerAsync(frame, events, token);
                    if (answer != null)
                        await stream.WriteAsync(answer, token);
                }
            }
        }
        catch (Exception e) when (e is OperationCanceledException or IOException or SocketException or EndOfStreamException or ObjectDisposedException)
        {
            _logger.LogDebug(Constants.LogId, "Modbus client {0} is gone: {1}", remote, e.Message);
        }
        // TryWrite does not wait, so the disconnect event is queued even after cancellation.
        events.TryWrite((new ModbusClientStatusEvent(clientId, remote, false), null));
    }

    /// <summary>
    /// The answer to one frame, or null for a frame of another protocol, which Modbus TCP drops.
    /// </summary>
    private async Task<byte[]?> answerAsync(byte[] frame, ChannelWriter<(IModbusSlaveEvent, TaskCompletionSource?)> events, CancellationToken token)
    {
        // A frame needs at least the function byte, and bytes 2–3, the MBAP protocol identifier,
        // must be zero for Modbus.
        if (frame.Length < 8 || frame.Unpack(2) != 0)
            return null;

        ushort transactionId = frame.Unpack(0);
        byte unitId = frame[6];
        byte function = frame[7];

        if (ModbusMessageParser.TryParseReadRequest(frame, out var read) && read != null)
        {
            // 125 is the Modbus limit for one holding register read; 0 or 126 is rejected as an
            // illegal value.
            if (read.Quantity is < 1 or > 125)
                return ModbusMessageBuilder.BuildErrorResponse(unitId, function, IllegalDataValue, transactionId);

            ModbusSlaveDbDevice? device = await _repository.GetDevice(d => d.Address == read.DeviceAddress, token);
            if (device == null)
                return ModbusMessageBuilder.BuildErrorResponse(unitId, function, TargetDeviceFailedToRespond, transactionId);

            // Two bytes per register: a Quantity of 3 from StartAddress 10 needs registers 10, 11
            // and 12 and gives 6 data bytes. One missing address fails the whole read, and no
            // event is sent.
            var data = new byte[read.Quantity * 2];
            for (int i = 0; i < read.Quantity; i++)
            {
                ModbusSlaveDbHoldingRegister? register = device.HoldingRegisters?.FirstOrDefault(r => r.Address == read.StartAddress + i);
                if (register == null)
                    return ModbusMessageBuilder.BuildErrorResponse(unitId, function, IllegalDataAddress, transactionId);
                BinaryPrimitives.WriteInt16BigEndian(data.AsSpan(i * 2), register.Value);
            }

            // A read event is queued without a completion source, so the answer does not wait for
            // the consumer.
            await events.WriteAsync((read, null), token);
            return ModbusMessageBuilder.BuildReadResponse(new ModbusReadResponse(read.DeviceAddress, read.Function, data, transactionId));
        }

        if (ModbusMessageParser.TryParseWriteSingleRequest(frame, out var write) && write != null)
        {
            ModbusSlaveDbDevice? device = await _repository.GetDevice(d => d.Address == write.DeviceAddress, token);
            if (device == null)
                return ModbusMessageBuilder.BuildErrorResponse(unitId, function, TargetDeviceFailedToRespond, transactionId);
            // A write is accepted only for an existing register; the transport itself stores
            // nothing.
            if (device.HoldingRegisters?.Any(r => r.Address == write.Address) != true)
                return ModbusMessageBuilder.BuildErrorResponse(unitId, function, IllegalDataAddress, transactionId);

            var taken = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            await events.WriteAsync((write, taken), token);
            // Waiting on the token too means a stopped server makes this throw, which ends the
            // client loop instead of answering.
            await taken.Task.WaitAsync(token);
            return ModbusMessageBuilder.BuildWriteSingleResponse(
                new ModbusWriteSingleResponse(write.DeviceAddress, write.Function, write.Address, write.Value, transactionId));
        }

        // A known function whose frame is too short carries a wrong value; any other code is not
        // served.
        byte error = function is (byte)ModbusFunctionCode.ReadHoldingRegisters or (byte)ModbusFunctionCode.WriteSingleRegister
            ? IllegalDataValue
            : IllegalFunction;
        return ModbusMessageBuilder.BuildErrorResponse(unitId, function, error, transactionId);
    }

    public void Dispose()
    {
        // Cancelling _stop ends any running stream through its linked token, and stopping the
        // listener ends accepting.
        _stop.Cancel();
        _listener?.Stop();
    }
}
