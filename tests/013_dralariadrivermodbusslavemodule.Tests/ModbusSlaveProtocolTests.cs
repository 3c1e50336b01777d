/*
 * Checks the slave driver's Modbus TCP handling in two layers. The first layer is the parser and
 * builder, which turn raw frames into request records and back. The second is the transport, which
 * serves those frames over a loopback socket. The transport test seeds one device and one holding
 * register through the repository, using a temporary data folder. It then drives a raw client
 * socket and the transport's event stream side by side, because a write is echoed only after its
 * request has been pulled from that stream.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.boilerplate.common.services;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.transport;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.tests;

/// <summary>
/// Modbus TCP framing as the slave parses and builds it, and the answers its transport gives.
/// </summary>
// Both classes point NGP_IXRAREN_DATA_PATH, which the database takes, at a folder of their own.
[Collection("data path")]
public class ModbusSlaveProtocolTests
{
    /// <summary>
    /// This value pairs with function byte 3 in the frames below, for both parsing and building.
    /// </summary>
    private static readonly ModbusReadFunction Read = ModbusReadFunction.ReadHoldingRegisters;

    [Fact]
    public void Requests_are_parsed_from_whole_modbus_frames_only()
    {
        // The frame reads as transaction 0x0007, protocol 0, length 6 (the bytes after it), unit
        // 3, function 3, start address 0x000A and count 2. The record takes them in the order
        // unit, function, address, count, transaction.
        Assert.True(ModbusMessageParser.TryParseReadRequest([0, 7, 0, 0, 0, 6, 3, 3, 0, 10, 0, 2], out var read));
        Assert.Equal(new ModbusReadRequest(3, Read, 10, 2, 7), read);
        // The transaction bytes 1, 0 read big-endian as 256, and the value bytes 0xFF, 0xFE as
        // 0xFFFE, which gives the record's 256 and 0xFFFE.
        Assert.True(ModbusMessageParser.TryParseWriteSingleRequest([1, 0, 0, 0, 0, 6, 2, 6, 0, 1, 0xFF, 0xFE], out var write));
        Assert.Equal(new ModbusWriteSingleRequest(2, ModbusWriteSingleFunction.WriteSingleRegister, 1, 0xFFFE, 256), write);

        // Too short, another protocol, another function code.
        Assert.False(ModbusMessageParser.TryParseReadRequest([0, 7, 0, 0, 0, 5, 3, 3, 0, 10, 0], out _));
        Assert.False(ModbusMessageParser.TryParseReadRequest([0, 7, 0, 1, 0, 6, 3, 3, 0, 10, 0, 2], out _));
        Assert.False(ModbusMessageParser.TryParseReadRequest([0, 7, 0, 0, 0, 6, 3, 6, 0, 10, 0, 2], out _));
        // The write parser refuses a frame with function 3, so each parser accepts only its own
        // function code.
        Assert.False(ModbusMessageParser.TryParseWriteSingleRequest([0, 7, 0, 0, 0, 6, 3, 3, 0, 10, 0, 2], out _));
    }

    [Fact]
    public void Answers_carry_the_transaction_unit_and_the_length_of_what_follows()
    {
        // Length 7 counts the unit, the function, the byte count 4 and the four data bytes, so it
        // grows with the register data.
        Assert.Equal([0, 7, 0, 0, 0, 7, 3, 3, 4, 0, 1, 0xFF, 0xFF],
            ModbusMessageBuilder.BuildReadResponse(new ModbusReadResponse(3, Read, [0, 1, 0xFF, 0xFF], 7)));
        Assert.Equal([1, 0, 0, 0, 0, 6, 2, 6, 0, 1, 0x12, 0x34],
            ModbusMessageBuilder.BuildWriteSingleResponse(new ModbusWriteSingleResponse(2, ModbusWriteSingleFunction.WriteSingleRegister, 1, 0x1234, 256)));
        // The arguments are unit 5, function 3, exception code 2 and transaction 9. The answer
        // sets the function's high bit (3 becomes 0x83), and its length 3 covers the unit, the
        // function and the code.
        Assert.Equal([0, 9, 0, 0, 0, 3, 5, 0x83, 2], ModbusMessageBuilder.BuildErrorResponse(5, 3, 2, 9));
    }

    [Fact]
    public async Task The_transport_answers_each_frame_and_reports_writes_once_taken()
    {
        // A fresh temporary folder for each run makes the database start empty.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var services = new ServiceCollection().AddLogging().AddSingleton<IModbusSlaveRepository, ModbusSlaveRepository>();
        CommonServices.AddDbContextFactory<ModbusSlaveDbContext>(services, new ConfigurationBuilder().Build());
        await using var provider = services.BuildServiceProvider();
        var repository = provider.GetRequiredService<IModbusSlaveRepository>();
        // Device address 1 is the unit the frames below use, and a stored register value of -1 is
        // read back as 0xFF 0xFF.
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "d", Address = 1 }, default);
        await repository.UpdateHoldingRegister(new ModbusSlaveDbHoldingRegister { DeviceId = "d", Address = 0, Value = -1 }, default);

        int port = ModbusSlaveJobsTests.FreePort();
        using var transport = new ModbusSlaveTransport("127.0.0.1", port, provider.GetRequiredService<ILogger<ModbusSlaveTransport>>(), repository);
        // The first MoveNextAsync is started before the client connects and awaited only later,
        // where it must yield a connected status event.
        await using var events = transport.StartServerAsync(default).GetAsyncEnumerator();
        var next = events.MoveNextAsync().AsTask();
        using var client = await ModbusSlaveJobsTests.Until(async () =>
        {
            var c = new TcpClient();
            await c.ConnectAsync(IPAddress.Loopback, port);
            return c;
        });
        var stream = client.GetStream();
        // Reads exactly the expected answer length, so a missing or short answer leaves the test
        // waiting instead of passing.
        async Task<byte[]> ask(byte[] frame, int answer)
        {
            await stream.WriteAsync(frame);
            var buffer = new byte[answer];
            await stream.ReadExactlyAsync(buffer);
            return buffer;
        }

        Assert.True(await next);
        Assert.True(((ModbusClientStatusEvent)events.Current).IsConnected);
        // Reads one register at address 0; length 5 covers the unit, the function, the byte count
        // 2 and the two value bytes.
        Assert.Equal([0, 1, 0, 0, 0, 5, 1, 3, 2, 0xFF, 0xFF], await ask([0, 1, 0, 0, 0, 6, 1, 3, 0, 0, 0, 1], 11));
        // A frame of another protocol gets no answer; the next frame is answered as usual.
        await stream.WriteAsync(new byte[] { 0, 2, 0, 1, 0, 6, 1, 3, 0, 0, 0, 1 });
        // A count of 0 is answered with exception code 3.
        Assert.Equal([0, 3, 0, 0, 0, 3, 1, 0x83, 3], await ask([0, 3, 0, 0, 0, 6, 1, 3, 0, 0, 0, 0], 9));
        // Two registers from address 0 reach past the single stored register and get code 2.
        Assert.Equal([0, 4, 0, 0, 0, 3, 1, 0x83, 2], await ask([0, 4, 0, 0, 0, 6, 1, 3, 0, 0, 0, 2], 9));
        // Unit 2 has no stored device, so the write gets code 11 under function 6 with its high
        // bit set.
        Assert.Equal([0, 5, 0, 0, 0, 3, 2, 0x86, 11], await ask([0, 5, 0, 0, 0, 6, 2, 6, 0, 0, 0, 1], 9));
        // Function 16 is answered with code 1 under 0x90.
        Assert.Equal([0, 6, 0, 0, 0, 3, 1, 0x90, 1], await ask([0, 6, 0, 0, 0, 9, 1, 16, 0, 0, 0, 1, 2, 0, 1], 9));
        // Length 4 leaves the write without its value, which gets code 3.
        Assert.Equal([0, 7, 0, 0, 0, 3, 1, 0x86, 3], await ask([0, 7, 0, 0, 0, 4, 1, 6, 0, 0], 9));

        // A write is echoed once its request has been taken from the event stream.
        Assert.True(await events.MoveNextAsync());
        // The only successful read is the next item after the connect status, so none of the
        // refused frames produced an event.
        Assert.IsType<ModbusReadRequest>(events.Current);
        // Left pending on purpose: the echo cannot arrive until the write request has been taken
        // from the stream below.
        var echo = ask([0, 8, 0, 0, 0, 6, 1, 6, 0, 0, 0, 5], 12);
        Assert.True(await events.MoveNextAsync());
        Assert.Equal(new ModbusWriteSingleRequest(1, ModbusWriteSingleFunction.WriteSingleRegister, 0, 5, 8), events.Current);
        // Started before the echo is awaited; after the client closes, it must yield the
        // disconnected status.
        next = events.MoveNextAsync().AsTask();
        Assert.Equal([0, 8, 0, 0, 0, 6, 1, 6, 0, 0, 0, 5], await echo);
        client.Close();
        Assert.True(await next);
        Assert.False(((ModbusClientStatusEvent)events.Current).IsConnected);
    }
}
