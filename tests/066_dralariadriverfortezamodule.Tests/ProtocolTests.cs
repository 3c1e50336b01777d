/*
 * Checks the Forteza wire layer without a line. It covers FortezaPacket framing and parsing, how
 * FortezaConverter maps raw replies, the answer and device-type tables in Proto, the two
 * ExtendedState bit layouts and the channel byte FortezaApi writes. Each test builds bytes by hand
 * and compares them with what the code produces or reads back.
 */
using dralaria.driver.forteza.module.api;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.mapper;
using dralaria.lib.driver.transport;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.forteza.module.tests;

/// <summary>
/// Framing, answers and the state layouts of the detector line.
/// </summary>
public class ProtocolTests
{
    [Fact]
    public void A_frame_carries_its_length_and_crc_and_parses_back()
    {
        // The expected bytes give the frame layout: address 5, command byte 0x03, data length 5,
        // the five data bytes, then a CRC over everything before it.
        var raw = new FortezaPacket(5, Proto.Commands.CMD_PAR_READ, [0x24, 0, 0, 0, 0]).GetRawData();
        Assert.Equal([5, 0x03, 5, 0x24, 0, 0, 0, 0, FortezaPacket.Crc(raw[..^1])], raw);
        Assert.Equal(ParseResult.Ok, FortezaPacket.TryParse([.. raw], out var packet));
        Assert.Equal(((byte)5, Proto.Commands.CMD_PAR_READ), (packet!.Address, packet.Command));
        Assert.Equal([0x24, 0, 0, 0, 0], packet.Data);

        Assert.Equal(ParseResult.Null, FortezaPacket.TryParse([], out _));
        // With the second-to-last byte dropped, the length field claims more data than is present,
        // so the result is BadLength rather than BadCrc.
        Assert.Equal(ParseResult.BadLength, FortezaPacket.TryParse([.. raw[..^2], raw[^1]], out _));
        // Flipping the low bit of the first data byte, 0x24 to 0x25, keeps the length valid, so
        // only the CRC check fails.
        raw[4] ^= 1;
        Assert.Equal(ParseResult.BadCrc, FortezaPacket.TryParse([.. raw], out _));
    }

    [Fact]
    public void The_converter_reads_an_empty_reply_as_a_timeout_and_a_broken_one_as_nothing()
    {
        IDataConverter<FortezaPacket> converter = new FortezaConverter();
        // An empty reply maps to a packet from address 0xFF with ANSWER_TRANSPORT_TIMEOUT, not to
        // null.
        var timeout = converter.Map([]);
        Assert.Equal((0xFF, Proto.Commands.ANSWER_TRANSPORT_TIMEOUT), (timeout.Address, timeout.Command));
        // Four bytes that do not make a valid frame map to null.
        Assert.Null(converter.Map([1, 0x40, 0, 0]));
        Assert.Equal(Proto.Commands.ANSWER_CMD_DEV_REARM, converter.Map(new FortezaPacket(1, Proto.Commands.ANSWER_CMD_DEV_REARM).GetRawData()).Command);
    }

    [Fact]
    public void Answers_fit_their_requests_and_device_types_their_units()
    {
        var logger = NullLogger.Instance;
        Assert.True(Proto.IsCommandsValidAnswer(logger, Proto.Commands.CMD_REQ_STATE, Proto.Answers.ANS_STATENOPROT));
        Assert.True(Proto.IsCommandsValidAnswer(logger, Proto.Commands.CMD_REQ_AREA_1, Proto.Answers.ANS_STATE));
        // CMD_REQ_AREA_1 accepts ANS_STATE but not ANS_STATENORM, so which answers are valid
        // depends on the request.
        Assert.False(Proto.IsCommandsValidAnswer(logger, Proto.Commands.CMD_REQ_AREA_1, Proto.Answers.ANS_STATENORM));
        Assert.False(Proto.IsCommandsValidAnswer(logger, Proto.Commands.CMD_REQ_STATE, Proto.Answers.ANS_DISCONNECTED));

        var localizer = new NoLocalizer();
        // Type 0x03 maps to AX_FORTEZA_DOUBLE with FORTEZA_FORMAT. The third item is the
        // localizer's value for the key, which NoLocalizer returns unchanged.
        Assert.True(Proto.TryGetMarkerByType(localizer, 0x03, out var format));
        Assert.Equal(("AX_FORTEZA_DOUBLE", Proto.ProductList.FORTEZA_FORMAT, "product_forteza_format"), format);
        Assert.True(Proto.TryGetMarkerByType(localizer, 0x05, out var liana));
        Assert.Equal("AX_FORTEZA_SENSOR", liana.Item1);
        // 0x7F has no entry. It is the type the jobs tests give every unused address.
        Assert.False(Proto.TryGetMarkerByType(localizer, 0x7F, out _));
    }

    [Fact]
    public void The_extended_state_reads_both_layouts_and_keeps_alarms_off_a_disarmed_unit()
    {
        // Format layout: letter in bits 0..2 of byte 3, the alarm flags above it.
        var format = new ExtendedState([0x23, 154, 0x02, (1 | 4) << 3 | 2, 0], true);
        Assert.Equal((3.0f, FormatMode.AdjustRB, DoubleAlarms.Alarm | DoubleAlarms.AlarmIR), (format.Signal, format.FormatMode, format.Alarms));
        List<string> armed = ["ARMED"];
        // With ARMED in the list, the alarm states are appended after it. With DISARMED, the list
        // stays unchanged.
        format.AppendAlarms(armed);
        Assert.Equal(["ARMED", "ALARM", "ALARM_IR"], armed);
        List<string> disarmed = ["DISARMED"];
        format.AppendAlarms(disarmed);
        Assert.Equal(["DISARMED"], disarmed);

        // Passing false selects the Forteza layout, where byte 2, 0b1000_0010, reads as Adjust
        // mode with Alarm.
        var forteza = new ExtendedState([0, 187, 0b1000_0010], false);
        Assert.Equal((FortezaMode.Adjust, DoubleAlarms.Alarm), (forteza.FortezaMode, forteza.Alarms));
    }

    [Fact]
    public void Channel_states_are_written_with_bit_5_as_they_are_read()
    {
        // 0x20 is bit 5, set only for CH_ON. Both states carry bit 0.
        Assert.Equal(0x21, FortezaApi.ChannelStateToByte(Proto.ChannelOnOffState.CH_ON));
        Assert.Equal(0x01, FortezaApi.ChannelStateToByte(Proto.ChannelOnOffState.CH_OFF));
    }

    /// <summary>
    /// Returns each key as its own value, so marker names can be compared directly.
    /// </summary>
    private sealed class NoLocalizer : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, name);
        public LocalizedString this[string name, params object[] arguments] => new(name, name);
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }
}
