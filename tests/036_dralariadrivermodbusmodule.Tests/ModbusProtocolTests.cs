/*
 * Checks the Modbus layers below the device controller. ModbusMaster is tested with its RTU, ASCII
 * and TCP transports over a socket pair that the test answers by hand. The ModbusDevice slave is
 * tested over TCP and UDP with NModbus's own master. The tests also cover the conversions between
 * register words and numbers and the states a register handler reaches. Then the EventApi poll
 * loop is checked after a child is removed, and ConfigurationChangesObservable's subscriptions are
 * checked. Each of these parts is built directly, with null loggers and a resource-manager
 * localizer, without the host's DI.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.modbus.module.api.impl;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.services;
using dralaria.driver.modbus.module.units;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using ModbusSlave;
using NModbus;

namespace dralaria.driver.modbus.module.tests;

/// <summary>
/// The Modbus framings and answers of the NModbus stand-in, the interpretation of register words
/// and the register handlers' states.
/// </summary>
public class ModbusProtocolTests
{
    private static IxrarenSettings<object> settings(params (string Key, object Value)[] values) =>
        new(values.ToDictionary(v => v.Key, v => v.Value));

    /// <summary>A line the test answers by hand: the master's stream and the test's.</summary>
    private static async Task<(Stream Master, Stream Line)> line()
    {
        // The listener is needed only to accept one connection; it is stopped after the accept,
        // and the two connected streams stay open.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var client = new TcpClient();
        await client.ConnectAsync(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        var server = await listener.AcceptTcpClientAsync();
        listener.Stop();
        return (client.GetStream(), server.GetStream());
    }

    private static async Task<byte[]> read(Stream stream, int count)
    {
        var buffer = new byte[count];
        // ReadExactlyAsync waits for the full count, or throws EndOfStreamException if the stream
        // ends first.
        await stream.ReadExactlyAsync(buffer);
        return buffer;
    }

    [Fact]
    public async Task Serial_frames_carry_their_crc_or_lrc_and_a_wrong_one_fails()
    {
        var (stream, line1) = await line();
        // The flag false selects RTU framing and true selects ASCII; Retries = 0 makes a bad
        // answer fail the call instead of sending the request again.
        var rtu = new ModbusMaster(new SerialTransport(stream, false, null)) { Transport = { Retries = 0 } };
        var answer = rtu.ReadHoldingRegistersAsync(1, 0, 1);
        // The whole 8-byte request is compared, its check bytes included.
        Assert.Equal([1, 3, 0, 0, 0, 1, 0x84, 0x0A], await read(line1, 8));
        byte[] message = [1, 3, 2, 0, 42];
        ushort crc = SerialTransport.Crc(message);
        // The CRC goes after the message low byte first, then high byte.
        await line1.WriteAsync((byte[])[.. message, (byte)crc, (byte)(crc >> 8)]);
        Assert.Equal([42], await answer);
        answer = rtu.ReadHoldingRegistersAsync(1, 0, 1);
        await read(line1, 8);
        // Adding one to the low byte always changes it, so the frame's check fails and the call
        // throws IOException.
        await line1.WriteAsync((byte[])[.. message, (byte)(crc + 1), (byte)(crc >> 8)]);
        await Assert.ThrowsAsync<IOException>(() => answer);

        var (stream2, line2) = await line();
        var ascii = new ModbusMaster(new SerialTransport(stream2, true, null)) { Transport = { Retries = 0 } };
        answer = ascii.ReadHoldingRegistersAsync(1, 0, 1);
        Assert.Equal(":010300000001FB\r\n", Encoding.ASCII.GetString(await read(line2, 17)));
        await line2.WriteAsync(Encoding.ASCII.GetBytes(":010302002AD0\r\n"));
        Assert.Equal([42], await answer);
        // An exception answer of the slave: function 3 with the top bit, code 2.
        answer = ascii.ReadHoldingRegistersAsync(1, 0, 1);
        await read(line2, 17);
        // The LRC is the two's complement of the byte sum: 1 + 0x83 + 2 = 134, and -134 & 0xFF =
        // 0x7A, so the frame ends in "7A".
        await line2.WriteAsync(Encoding.ASCII.GetBytes(":018302" + (-(1 + 0x83 + 2) & 0xFF).ToString("X2") + "\r\n"));
        // The slave's exception code surfaces as SlaveException.SlaveExceptionCode rather than as
        // an IOException.
        Assert.Equal(2, (await Assert.ThrowsAsync<SlaveException>(() => answer)).SlaveExceptionCode);
    }

    [Fact]
    public async Task Tcp_answers_match_their_transaction_and_time_out()
    {
        var (stream, slave) = await line();
        var tcp = new ModbusMaster(new TcpTransport(stream, null)) { Transport = { Retries = 0, ReadTimeout = 5000 } };
        var answer = tcp.ReadInputRegistersAsync(7, 3, 1);
        byte[] request = await read(slave, 12);
        // The request is compared byte for byte, with no answer yet written.
        Assert.Equal([0, 1, 0, 0, 0, 6, 7, 4, 0, 3, 0, 1], request);
        // A late answer to an earlier transaction is skipped.
        await slave.WriteAsync((byte[])[0, 0, 0, 0, 0, 5, 7, 4, 2, 0, 9]);
        // Only this second frame matches the request, so the answer is 5 and not the 9 of the
        // frame before.
        await slave.WriteAsync((byte[])[0, 1, 0, 0, 0, 5, 7, 4, 2, 0, 5]);
        Assert.Equal([5], await answer);

        // No answer is written this time, so the read gives up after 200 ms with an IOException.
        tcp.Transport.ReadTimeout = 200;
        await Assert.ThrowsAsync<IOException>(() => tcp.ReadInputRegistersAsync(7, 3, 1));
    }

    [Fact]
    public async Task The_slave_stand_in_answers_reads_writes_and_exceptions_over_tcp_and_udp()
    {
        using var cts = new CancellationTokenSource();
        var device = new ModbusDevice(0, 1, 4);
        _ = device.Run(cts.Token);
        var tcp = new TcpClient();
        await tcp.ConnectAsync(IPAddress.Loopback, device.Port);
        var master = new NModbus.ModbusFactory().CreateMaster(tcp);
        master.Transport.Retries = 0;
        // Writing three coils from address 1 leaves coil 0 unset, so reading four from 0 gives
        // false, true, false, true.
        await master.WriteMultipleCoilsAsync(1, 1, [true, false, true]);
        Assert.Equal(new[] { false, true, false, true }, await master.ReadCoilsAsync(1, 0, 4));
        await master.WriteMultipleRegistersAsync(1, 2, [7, 65535]);
        var udp = new UdpClient();
        // UDP uses the same port number as TCP and sees the same registers, since it reads back
        // the values written over TCP.
        udp.Connect(IPAddress.Loopback, device.Port);
        using var overUdp = new NModbus.ModbusFactory().CreateMaster(udp);
        overUdp.Transport.ReadTimeout = 5000;
        Assert.Equal([0, 0, 7, 65535], await overUdp.ReadHoldingRegistersAsync(1, 0, 4));
        // By the Modbus standard, code 2 is an illegal data address (registers 3 and 4 go past the
        // end), 11 a gateway target that did not respond (unit 9 is not served) and 3 an illegal
        // data value (a quantity of zero).
        Assert.Equal(2, (await Assert.ThrowsAsync<SlaveException>(() => master.ReadHoldingRegistersAsync(1, 3, 2))).SlaveExceptionCode);
        Assert.Equal(11, (await Assert.ThrowsAsync<SlaveException>(() => master.ReadInputsAsync(9, 0, 1))).SlaveExceptionCode);
        Assert.Equal(3, (await Assert.ThrowsAsync<SlaveException>(() => master.ReadInputRegistersAsync(1, 0, 0))).SlaveExceptionCode);
        cts.Cancel();
    }

    /// <summary>
    /// Builds a holding register with the given interpretation type, the extra values going into
    /// its number_settings.
    /// </summary>
    private static HoldingRegisterUnit holding(int type, params (string, object)[] number) =>
        new("h", "", settings(("interpretation_type", type), ("number_settings", settings(number))));

    [Fact]
    public void Register_words_are_read_in_the_order_their_format_names()
    {
        // 0x00BC614E in the four orders of 32-bit values: ABCD, CDAB, DCBA, BADC.
        ushort[][] words = [[0x00BC, 0x614E], [0x614E, 0x00BC], [0x4E61, 0xBC00], [0xBC00, 0x4E61]];
        // Relies on the four Int4Format values being consecutive; each one must turn its word
        // order into 12345678 and 12345678 back into the same order.
        for (int format = 0; format < 4; format++)
        {
            var unit = holding((int)InterpretationType.Int4, ("int4_format", (int)InterpretationFormat.Int4Format0 + format));
            Assert.Equal(12345678, words[format].ToInterpretedNumber<int>(unit));
            Assert.Equal(words[format], 12345678.ToRawData(unit));
        }
        // 0xFFFE is -2 as a signed 16-bit word and 65534 as an unsigned one.
        Assert.Equal("-2", holding((int)InterpretationType.Int2).ValueToString([0xFFFE]));
        Assert.Equal("65534", holding((int)InterpretationType.UInt2).ValueToString([0xFFFE]));
        // int2_format 1 swaps the two bytes, so 0xFEFF is read as 0xFFFE, which is -2.
        Assert.Equal("-2", holding((int)InterpretationType.Int2, ("int2_format", 1)).ValueToString([0xFEFF]));
        // The words 0x3FC0, 0x0000 are the IEEE 754 single-precision bits of 1.5, high word first.
        Assert.Equal("1.5", holding((int)InterpretationType.Float).ValueToString([0x3FC0, 0]));
        Assert.Equal([0x3FC0, 0], 1.5f.ToRawData(holding((int)InterpretationType.Float)));
        // An Int4 needs two words, so a single word throws.
        Assert.ThrowsAny<Exception>(() => new ushort[] { 1 }.ToInterpretedNumber<int>(holding((int)InterpretationType.Int4)));
    }

    [Fact]
    public async Task A_register_is_normal_or_in_alarm_by_its_interval_and_unknown_when_unread()
    {
        using var cts = new CancellationTokenSource();
        var slave = new ModbusDevice(0, 1, 2);
        _ = slave.Run(cts.Token);
        slave.Set(1, "holding", 0, 1500);
        var root = new RootSettings(ConnectionType.Tcp, new ConfigurationSettings(1), new EthernetSettings("127.0.0.1", slave.Port), default);
        // The API connects to the slave on loopback over TCP; the device unit gives slave address
        // 1.
        using var api = new ModbusApi(root, new NModbus.ModbusFactory(), Options.Create(new ModbusOptions { ReadTimeout = 5000 }), NullLogger.Instance);
        var device = new DeviceUnit("d", "", settings(("address", 1)));
        var localizer = new StringLocalizer<ModbusProtocolTests>(new ResourceManagerStringLocalizerFactory(
            Options.Create(new LocalizationOptions()), NullLoggerFactory.Instance));
        async Task<string> state(HoldingRegisterUnit unit)
        {
            // Drains the handler once for a single read, then returns the register's only active
            // state; Single throws if there is more or less than one.
            await foreach (var _ in new WordRegisterHandler(new ReadHoldingHandler(api, device, unit), unit, localizer, NullLogger.Instance).Handle(cts.Token)) { }
            return unit.ListCurrentStates.StatesCollection.Single(s => s.IsActive).State;
        }

        (string, object)[] interval(IntervalType type) => [("interval_type", (int)type), ("min_value", 0.0), ("max_value", 1000.0)];
        // With a Normal interval, a value outside it gives ALARM; with an Alarm interval, the same
        // value gives NORMAL.
        Assert.Equal("ALARM", await state(holding(0, interval(IntervalType.Normal))));
        Assert.Equal("NORMAL", await state(holding(0, interval(IntervalType.Alarm))));
        // A register at address 5 gets no value from the slave, so its state stays UNKNOWN.
        var beyond = new HoldingRegisterUnit("h", "", settings(("address", 5)));
        Assert.Equal("UNKNOWN", await state(beyond));
        cts.Cancel();
    }

    [Fact]
    public async Task A_removed_coil_takes_no_more_states_from_a_coil_left_at_its_address()
    {
        using var cts = new CancellationTokenSource();
        var slave = new ModbusDevice(0, 1, 2);
        _ = slave.Run(cts.Token);
        var root = new RootSettings(ConnectionType.Tcp, new ConfigurationSettings(1), new EthernetSettings("127.0.0.1", slave.Port), default);
        using var api = new ModbusApi(root, new NModbus.ModbusFactory(), Options.Create(new ModbusOptions { ReadTimeout = 5000 }), NullLogger.Instance);
        var device = new DeviceUnit("d", "", settings(("address", 1)));
        // Both coils keep the default address and are polled every 50 ms, so they read the same
        // slave coil.
        CoilRegisterUnit kept = new("k", "", settings(("polling_interval", 50u))), removed = new("r", "", settings(("polling_interval", 50u)));
        device.AddChild(kept);
        device.AddChild(removed);
        var localizer = new StringLocalizer<ModbusProtocolTests>(new ResourceManagerStringLocalizerFactory(
            Options.Create(new LocalizationOptions()), NullLoggerFactory.Instance));
        var events = new EventApi(device, api, Options.Create(new ModbusOptions()), new ConfigurationChangesObservable(), localizer, NullLogger.Instance, cts.Token);
        // EventApi polls the device's children in the background until cts is cancelled.
        _ = Task.Run(async () => { await foreach (var _ in events.Handle(cts.Token)) { } });
        async Task until(CoilRegisterUnit coil, string state)
        {
            // Waits up to 200 checks of 50 ms for the coil's active state to become the one given.
            for (var i = 0; coil.ListCurrentStates.StatesCollection.SingleOrDefault(s => s.IsActive)?.State != state; i++, await Task.Delay(50))
                Assert.True(i < 200, state);
        }

        await until(removed, "DISABLED");
        // The child is removed from the device and EventApi is told of it, both before the slave's
        // coil changes.
        device.RemoveChild(removed.Uid);
        events.NodeIsRemoved(device, removed);
        slave.Set(1, "coil", 0, 1);
        await until(kept, "ENABLED");
        // After the kept coil turns ENABLED, a further 200 ms (four poll intervals) must leave the
        // removed coil still DISABLED.
        await Task.Delay(200);
        Assert.Equal("DISABLED", removed.ListCurrentStates.StatesCollection.Single(s => s.IsActive).State);
        cts.Cancel();
    }

    [Fact]
    public void Observers_get_each_change_as_its_old_and_new_value()
    {
        var observable = new ConfigurationChangesObservable();
        var seen = new Recorder();
        // Only the change made while the subscription is held is seen; after it is disposed, the
        // second change must not reach the recorder.
        using (observable.Subscribe(seen))
            observable.NodeIsChanged(null!, null!, new Dictionary<string, (object, object)> { ["polling_interval"] = (1000u, 200u) });
        observable.NodeIsChanged(null!, null!, new Dictionary<string, (object, object)> { ["polling_interval"] = (200u, 50u) });
        Assert.Equal([(1000u, 200u)], seen.Changes.Select(c => ((uint)c.old, (uint)c.curr)));
    }

    /// <summary>
    /// Records only changed values, as old and new pairs; node additions and removals are ignored.
    /// </summary>
    private sealed class Recorder : IConfigurationChangesObserver
    {
        public List<(object old, object curr)> Changes { get; } = [];
        public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit) { }
        public void NodeIsRemoved(IUnit root, IUnit unit) { }
        public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object old, object curr)> changes) =>
            Changes.AddRange(changes.Values);
    }
}
