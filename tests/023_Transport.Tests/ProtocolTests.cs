/*
 * Exercises the transport layer without a network. It covers PacketR framing and parsing over raw
 * byte lists, the address-learning packets that fill in box and module, UnitID and VarInt
 * encoding, message extraction with its field limits, EventR logger records, and the alarm level
 * RBCRStates gives each state. The frame helper builds packets by hand, so parsing is also checked
 * on input that PacketR.Create did not make.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.driver.rbcr.services;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Logging.Abstractions;
using Transport;
using Transport.Parse;

/// <summary>
/// The panel protocol's rules: framing and checksum, address chains, the message encoding, logger
/// event records and the alarm level of each state.
/// </summary>
public class ProtocolTests
{
	/// <summary>
	/// An address chain shared by several tests: box 1 and module 3, then two expanded levels
	/// ending in unit type 0x19.
	/// </summary>
	static readonly UnitAddressChain _ism = UnitAddressChain.CreateModule(1, 3, 4).Expand(9, new UnitID(1, 0)).Expand(0x19, new UnitID(4, 0));

	/// <summary>
	/// Lays out the fixed header bytes and the message length, then cookie, category, box and
	/// module written twice, the message, zero padding and the CRC bytes. The padding reaches a
	/// multiple of four: a 5-byte message gives 17 bytes, plus 3 zeros makes 20 bytes under the
	/// CRC.
	/// </summary>
	static List<byte> frame(byte cookie, byte category, byte box, byte module, IEnumerable<byte> message)
	{
		var m = message.ToList();
		var raw = new List<byte> { 0x55, 8, 2, (byte)m.Count, cookie, category, box, module, cookie, category, box, module };
		raw.AddRange(m);
		raw.AddRange(Enumerable.Repeat((byte)0, (4 - raw.Count % 4) % 4));
		raw.AddRange(BitConverter.GetBytes(CrcR.Calculate(raw, raw.Count)));
		return raw;
	}

	[Fact]
	public void Packets_keep_their_address_and_message_and_a_bad_checksum_skips_the_frame()
	{
		// Builds Command 14 addressed to the ISM chain with cookie 0xCC; its raw form must come
		// out padded to a multiple of four.
		var raw = PacketR.Create(_ism, new Command(14).Build(), 0xCC).SourceRaw.ToList();
		Assert.Equal(0, raw.Count % 4);
		// The checksum refuses a length of 6 with InvalidProgramException.
		Assert.Throws<InvalidProgramException>(() => CrcR.Calculate(raw, 6));
		var corrupted = raw.ToList();
		corrupted[14] ^= 0xFF;
		// The buffer holds two junk bytes, a frame with one flipped byte, a good frame and the
		// first 10 bytes of another. The parser must skip the first two parts, return the good
		// frame and leave the 10-byte partial tail in buffer.
		List<byte>? buffer = [1, 2, .. corrupted, .. raw, .. raw.Take(10)];
		byte? box = null, module = null;

		Assert.True(PacketR.TryParse(NullLogger.Instance, ref buffer, ref box, ref module, out var packets));
		var packet = Assert.Single(packets);
		Assert.True(packet.Address.SequenceEqual(_ism));
		Assert.Equal((1, 3, 0x19, 0xCC), (packet.Address.Box, packet.Address.Module, packet.UnitType, packet.HeaderTo.Cookie));
		Assert.Equal((3ul, 14), (packet.MessageNumber, packet.GetProtoStruct<Command>()!.Code));
		Assert.Equal(10, buffer!.Count);
	}

	[Fact]
	public void Address_learning_packets_teach_the_address_and_stay_back()
	{
		// Varint parameters take the value first and the field number second, so these put 5 in
		// field 8 and 2 in field 9.
		var bootStatus = ProtocolBufferHelper.BuildLengthDelimeted(1, [.. ProtocolBufferHelper.BuildVarintParameter(5, 8), .. ProtocolBufferHelper.BuildVarintParameter(2, 9)]);
		var status = ProtocolBufferHelper.BuildLengthDelimeted(1, ProtocolBufferHelper.BuildVarintParameter(1, 11));
		// The first frame carries box and module 0xFF. The parser learns 5 and 2 from it, returns
		// only the second frame, and gives that frame's header the learned address.
		List<byte>? buffer = [.. frame(0x40, 0, 0xFF, 0xFF, bootStatus), .. frame(0x5A, 1, 0xFF, 0xFF, [0, 2, .. status])];
		byte? box = null, module = null;

		Assert.True(PacketR.TryParse(NullLogger.Instance, ref buffer, ref box, ref module, out var packets));
		Assert.Equal(((byte?)5, (byte?)2), (box, module));
		var packet = Assert.Single(packets);
		Assert.Equal(((byte)5, (byte)2, (int?)1), (packet.HeaderFrom.Box, packet.HeaderFrom.Module, packet.GetProtoStruct<Status>()!.UnifiedState));
	}

	[Fact]
	public void Unit_ids_interleave_number_and_type_bits_in_a_varint()
	{
		// 0x12345 splits into number 0x235 and type 0x14, and joining those two gives 0x12345
		// back.
		var id = new UnitID(0x12345);
		Assert.Equal((0x235u, 0x14u), (id.LocalNumber, id.LocalType));
		Assert.Equal(0x12345ul, new UnitID(0x235, 0x14).VarIntID.Digital);
		// Base-128 varint: 300 is 0x12C, so its low seven bits 0x2C get the continuation bit to
		// make 0xAC, and 300 >> 7 = 2 follows as 0x02.
		Assert.Equal([0xAC, 0x02], new VarInt(300).ToArray());
		List<byte> chain = [0x81, 0x01, 0x04, 0x00, 0x19];
		var index = 0;
		// 0x81 0x01 decodes to 0x81 and 0x04 to 4. The 0x00 after them ends the chain, and index
		// stops at 4, on 0x19.
		Assert.Equal([0x81u, 0x04u], UnitID.Extract(chain, ref index).Select(u => u.VarIntID.Digital).Select(d => (uint)d));
		Assert.Equal(4, index);
	}

	[Fact]
	public void Messages_give_only_the_fields_within_their_limits()
	{
		// Field 11 gets 2000 and field 2 gets 3 and 300. Only 3 survives, and the out-of-range
		// 2000 leaves UnifiedState null.
		var status = ProtocolBufferHelper.BuildLengthDelimeted(1, [.. ProtocolBufferHelper.BuildVarintParameter(2000, 11),
			.. ProtocolBufferHelper.BuildVarintParameter(3, 2), .. ProtocolBufferHelper.BuildVarintParameter(300, 2)]);
		var parsed = status.Extract<Status>()!;
		Assert.Null(parsed.UnifiedState);
		Assert.Equal([3], parsed.FaultDetails);
		Assert.Null(status.Extract<Info>());
		// The same bytes do not extract as Info, and dropping the last byte makes Status
		// extraction fail too.
		Assert.Null(status.Take(status.Count - 1).ToList().Extract<Status>());

		var request = new GetStateData(7).Build().Extract<GetStateData>()!;
		Assert.Equal((7, null), (request.SuidRequest, request.Statuses));
		// An empty list builds to null rather than to an empty message.
		Assert.Null(new List<byte>().Build());
	}

	[Fact]
	public void Logger_records_hold_events_whose_length_must_match()
	{
		List<byte> message = [.. _ism, .. ProtocolBufferHelper.BuildLengthDelimeted(6, ProtocolBufferHelper.BuildVarintParameter(1, 1))];
		// The first byte counts the bytes after it: three fixed bytes plus the message, hence
		// message.Count + 3.
		List<byte> record = [(byte)(message.Count + 3), 18, 1, 3, .. message];

		Assert.True(EventR.TryParse(record, out var ev));
		Assert.True(ev!.Address.SequenceEqual(_ism));
		Assert.Equal((6ul, 1), (ev.MessageNumber, ev.GetProtoStruct<LoggerEvent>()!.Code));
		// One extra byte breaks the length match, and 9 in place of 18 in the second byte is
		// rejected as well.
		Assert.False(EventR.TryParse([.. record, 0], out _));
		Assert.False(EventR.TryParse([record[0], 9, .. record.Skip(2)], out _));
	}

	[Fact]
	public void A_state_is_an_alarm_by_its_number()
	{
		var states = new RBCRStates();
		foreach (var name in new[] { "STATE005", "STATE012", "STATE014", "DISCONNECTED" })
			states.Update(new StateRecord("u", "AX_RBCR_FIRE_AREA", "", name, name, true, "", DateTime.Now, Guid.NewGuid(), AlarmLevel.Warning));
		Assert.Equal([AlarmLevel.Normal, AlarmLevel.Alarm, AlarmLevel.Normal, AlarmLevel.Alarm],
			states.StatesCollection.OrderBy(s => s.State).Select(s => s.Level));
	}
}
