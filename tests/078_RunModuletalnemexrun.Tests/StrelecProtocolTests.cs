/*
 * Checks the Strelec wire protocol and its data parsers directly, with no panel or network. The
 * tests cover building and parsing frames over TCP and serial lines, AES-CBC encryption of TCP
 * frames, and device packet addressing. They also cover encoding partition commands and parsing
 * their answers, parsing event records, naming state bits, and turning exported elements into sync
 * elements with their properties and links. Each test builds its bytes or objects by hand and
 * compares them with what the converters and parsers produce. The packet helper makes a Packet
 * from a command and data bytes, and record builds a 16-byte event record with a fixed time in the
 * current year.
 */
using System.Security.Cryptography;
using RunModule.talnemex_run.Communication;
using RunModule.talnemex_run.Communication.Device;
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Communication.Strelec;
using RunModule.talnemex_run.Config;
using RunModule.talnemex_run.Event;
using RunModule.talnemex_run.Manager;

namespace dralaria.driver.strelec.tests;

public class StrelecProtocolTests
{
    /// <summary>
    /// Builds a Packet with the given command and appends the data bytes in order.
    /// </summary>
    static Packet packet(byte command, params byte[] data)
    {
        var p = new Packet { Command = command };
        p.Data.AddRange(data);
        return p;
    }

    [Fact]
    public void Frames_carry_head_length_command_data_and_an_xor_checksum_and_bad_answers_are_refused()
    {
        var converter = new TCPPacketConverter();
        // A request frame is head 0xD9, the data count (2 here), the command, the data, and the
        // XOR of every byte before it.
        Assert.Equal([0xD9, 0x02, 0x04, 0x10, 0x20, 0xD9 ^ 0x02 ^ 0x04 ^ 0x10 ^ 0x20], converter.Build(packet(0x04, 0x10, 0x20)));

        // An answer starts with head 0x9D; a good parse returns its command and data and removes
        // the frame from the buffer.
        var answer = new List<byte> { 0x9D, 0x01, 0x85, 0x90, 0x9D ^ 0x01 ^ 0x85 ^ 0x90 };
        var parsed = converter.Parse(ref answer)!;
        Assert.Equal(0x85, parsed.Command);
        Assert.Equal([0x90], parsed.Data);
        Assert.Empty(answer);
        var badChecksum = new List<byte> { 0x9D, 0x01, 0x85, 0x90, 0x00 };
        // A wrong checksum gives null.
        Assert.Null(converter.Parse(ref badChecksum));
        // This frame's checksum is right (0xD9 ^ 0x84 = 0x5D), but its head is the request head,
        // so it is refused and the buffer is emptied.
        var wrongHead = new List<byte> { 0xD9, 0x00, 0x84, 0x5D };
        Assert.Null(converter.Parse(ref wrongHead));
        Assert.Empty(wrongHead);

        // On a serial line the answer is found after noise, and a partial one waits for its rest.
        var serial = new SerialPortPacketConverter();
        // Two noise bytes come first, then a full answer (0x9D ^ 0x84 = 0x19), then the start of a
        // frame announcing one data byte.
        var line = new List<byte> { 0x00, 0x55, 0x9D, 0x00, 0x84, 0x9D ^ 0x84, 0x9D, 0x01 };
        Assert.Equal(0x84, serial.Parse(ref line)!.Command);
        // The full answer is consumed along with the noise ahead of it, while the partial frame
        // stays in the buffer through a second parse that returns null.
        Assert.Equal([0x9D, 0x01], line);
        Assert.Null(serial.Parse(ref line));
        Assert.Equal([0x9D, 0x01], line);
    }

    [Fact]
    public void Encrypted_frames_chain_their_iv_from_the_last_cipher_block_and_the_plain_invalid_packet_answer_passes()
    {
        // The key and the first IV are MD5 hashes, 16 bytes each, as AES-128 with a 16-byte block
        // needs.
        var key = MD5.HashData("key"u8.ToArray());
        var iv0 = MD5.HashData("iv"u8.ToArray());
        var converter = new TCPPacketConverter();
        // After BeginEncryption, the frames the converter builds are AES-CBC with PKCS7 padding.
        converter.BeginEncryption(key, iv0);
        using var aes = Aes.Create();
        aes.Key = key;

        var first = converter.Build(packet(0x05)).ToArray();
        // The first frame decrypts under the first IV to 0xD9, count 0, command 0x05 and checksum
        // 0xD9 ^ 0x05 = 0xDC.
        Assert.Equal([0xD9, 0x00, 0x05, 0xDC], aes.DecryptCbc(first, iv0, PaddingMode.PKCS7));
        // The next IV is the last 16 cipher bytes XORed with the first IV, not the last cipher
        // block on its own.
        var iv = first[^16..].Zip(iv0, (a, b) => (byte)(a ^ b)).ToArray();
        var second = converter.Build(packet(0x04, 0x03)).ToArray();
        Assert.Equal([0xD9, 0x01, 0x04, 0x03, 0xD9 ^ 0x01 ^ 0x04 ^ 0x03], aes.DecryptCbc(second, iv, PaddingMode.PKCS7));

        // The controller's answer is decrypted under the next IV; its refusal of a frame comes plain.
        iv = second[^16..].Zip(iv0, (a, b) => (byte)(a ^ b)).ToArray();
        // An answer encrypted under the IV that follows the second frame parses to command 0x84,
        // so the converter moved its IV on past the second frame as well.
        var answer = aes.EncryptCbc(new byte[] { 0x9D, 0x00, 0x84, 0x19 }, iv, PaddingMode.PKCS7).ToList();
        Assert.Equal(0x84, converter.Parse(ref answer)!.Command);
        // A plain frame with command 0x09 and a valid checksum (0x9D ^ 0x09 = 0x94) still parses
        // while encryption is on.
        var refused = new List<byte> { 0x9D, 0x00, 0x09, 0x94 };
        Assert.Equal(0x09, converter.Parse(ref refused)!.Command);
    }

    [Fact]
    public void Device_packets_carry_their_address_and_an_answer_is_read_after_its_status_byte()
    {
        var request = new DevicePacket { Command = 0x09, Address = new DeviceNodeAddress(1, 7) };
        request.Data.Add(0xAB);
        // As packet data, the request puts 0x03 and the device command first, then the byte 0x60,
        // the node's two bytes 1 and 7, and the payload 0xAB last.
        Assert.Equal([0x03, 0x09, 0x60, 0x01, 0x07, 0xAB], request.ToPacket().Data);
        var group = new DevicePacket { Command = 0x20, Address = new DeviceGroupAddress(1, true) };
        // The group address puts 0x70 where the node address had 0x60, and its true flag shows as
        // 0x80 after the group number.
        Assert.Equal([0x03, 0x20, 0x70, 0x01, 0x80], group.ToPacket().Data);

        // Inside the 0x85 packet, the answer holds 0x90, the device command, a zero byte, the
        // address and then the payload, so only 0xCD is data.
        var answer = DevicePacket.FromPacket(packet(0x85, 0x90, 0x09, 0x00, 0x01, 0x07, 0xCD))!;
        Assert.Equal(new DeviceNodeAddress(1, 7), answer.Address);
        Assert.Equal([0xCD], answer.Data);
        // A 0x01 in the fourth place gives null, as does an answer that stops inside its address.
        Assert.Null(DevicePacket.FromPacket(packet(0x85, 0x90, 0x09, 0x01, 0x01, 0x07)));
        Assert.Null(DevicePacket.FromPacket(packet(0x85, 0x90, 0x09, 0x00, 0x01)));

        // A Neuron ID answer holds the subnet and the 48-bit ID in the bytes ahead of its data.
        var neuron = DevicePacket.FromPacket(packet(0x85, 0x90, 0x09, 0x18, 0x02, 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD))!;
        Assert.Equal(((byte)2, 0x0123456789ABL), (neuron.Address.AsNeuronIdAddress.Subnet, neuron.Address.AsNeuronIdAddress.NeuronID));
        Assert.Equal([0xCD], neuron.Data);
    }

    [Fact]
    public void Partition_commands_carry_numbers_user_and_code_digits_and_their_answers_an_error_nibble()
    {
        var command = DeviceManager.buildManagementPartition(1, true, [2], DeviceManager.PartitionCommand.Disarm, 1, "1234");
        Assert.Equal(0x20, command.Command);
        // The code "1234" ends the data as the single-digit bytes 1, 2, 3, 4, and partition 2
        // comes right after the first byte.
        Assert.Equal([0b1_100_1_001, 2, 0, 1, 0, 1, 2, 3, 4], command.Data);
        // Codes are rejected when a character is not a digit or when they run to seven digits.
        Assert.Throws<ArgumentException>(() => DeviceManager.buildManagementPartition(1, false, [0], DeviceManager.PartitionCommand.Arm, 1, "12a4"));
        Assert.Throws<ArgumentException>(() => DeviceManager.buildManagementPartition(1, false, [0], DeviceManager.PartitionCommand.Arm, 1, "1234567"));

        DeviceManager.parseManagementCommand(new DevicePacket { Data = { 0x30 } }, out var error);
        // The error is the high nibble of the first byte, so 0x30 gives 3.
        Assert.Equal(3, error);
        // After a zero first byte, each partition takes two state bytes, so two partitions read
        // 0x80 0x00 and 0x01 0x20.
        Assert.Equal([[0x80, 0x00], [0x01, 0x20]],
            DeviceManager.parseGetPartitionsStates(new DevicePacket { Data = { 0x00, 0x80, 0x00, 0x01, 0x20 } }, 2, out error));
        // An error byte of 0x10 gives error 1 and no states.
        Assert.Empty(DeviceManager.parseGetPartitionsStates(new DevicePacket { Data = { 0x10 } }, 2, out error));
        Assert.Equal(1, error);
        // One partition needs two state bytes, so a single byte throws DeviceConnectionException.
        Assert.Throws<DeviceConnectionException>(() => DeviceManager.parseGetPartitionsStates(new DevicePacket { Data = { 0x00, 0x80 } }, 1, out _));
    }

    /// <summary>
    /// Builds a 16-byte record: three fixed time bytes, the first holding the current year's last
    /// digit in its high nibble, then b3, the event code, b5 to b8 and zero padding.
    /// </summary>
    static List<byte> record(byte b3, byte code, byte b5, byte b6, byte b7 = 0, byte b8 = 0) =>
        [(byte)(DateTime.Now.Year % 10 << 4 | 2), 4 << 3 | 2, 1 << 6 | 30, b3, code, b5, b6, b7, b8, 0, 0, 0, 0, 0, 0, 0];

    [Fact]
    public void Event_records_give_their_time_type_and_addresses_and_empty_or_impossible_ones_none()
    {
        // The record reads as the current year, month 3, day 5, 09:30:15, with the 15 taken from
        // b3; b3's 0x80 flag is set, so code 0 has type "0".
        var armed = StrelecEventParser.Parse(record(0x80 | 15, 0, 0x80, 0x01, 0x02, 0x01))!;
        Assert.Equal((new DateTime(DateTime.Now.Year, 3, 5, 9, 30, 15), "0"), (armed.Time, armed.Type));
        var user = armed.EventData.AsScheme2!;
        // For this scheme, b5 0x80 with b6 1 reads as local user 1, and b7 and b8 give device and
        // partition 1.
        Assert.Equal((true, (short)1, (byte)1, (short)1), (user.IsLocalUser, user.User, user.AddressDevice, user.AddressPartition));

        // A clear flag marks the restore of an event; a detector's logical address takes 12 bits.
        var restored = StrelecEventParser.Parse(record(0, 8, 0x01, 0x23))!;
        Assert.Equal("8r", restored.Type);
        Assert.Equal(0x123, restored.EventData.AsScheme1!.AddressDetector.AsLogicalAddress!.Address);
        var physical = StrelecEventParser.Parse(record(0x80, 8, 0b1_000_10_01, 0b0101_0011))!.EventData.AsScheme1!.AddressDetector.AsPhysicalAddress!;
        Assert.Equal((2, 3, 0b010101), (physical.PPAddress, physical.DetectorAddress, physical.LineAddress));
        var pro = StrelecEventParser.Parse(record(0x40, 8, 0b1_011_0001, 0x23))!.EventData.AsScheme1!.AddressDetector.AsPhysicalAddressPro!;
        Assert.Equal(((short)0x123, (byte)3), (pro.DetectorAddress, pro.LineAddress));

        // A record of 0xFF bytes throughout gives null.
        Assert.Null(StrelecEventParser.Parse(Enumerable.Repeat((byte)0xFF, 16).ToList()));
        // Replacing only the first byte with 0x0F makes the time impossible, which gives null.
        Assert.Null(StrelecEventParser.Parse([.. record(0x80, 0, 0, 0).Select((b, i) => i == 0 ? (byte)0x0F : b)]));
        // An unlisted code such as 200 still parses, with the Unknown scheme.
        Assert.Equal(StrelecEventData.Schemes.Unknown, StrelecEventParser.Parse(record(0x80, 200, 0, 0))!.EventData.Scheme);
    }

    [Fact]
    public void State_bits_name_the_states_and_no_bit_means_normal()
    {
        // 0x80 in the first partition byte is ARM; 0x01 with 0x30 in the second byte gives
        // GUARD_ALARM and BLOCK in that order; no bit at all gives NORMAL.
        Assert.Equal(["ARM"], StrelecStatesParser.GetPartitionState([0x80, 0x00]).ToArray());
        Assert.Equal(["GUARD_ALARM", "BLOCK"], StrelecStatesParser.GetPartitionState([0x01, 0x30]).ToArray());
        Assert.Equal(["NORMAL"], StrelecStatesParser.GetPartitionState([0x00, 0x00]).ToArray());
        // The second device byte 0xFF adds no state beside the VIOLATION from 0x08.
        Assert.Equal(["VIOLATION"], StrelecStatesParser.GetDeviceState([0x08, 0xFF]).ToArray());
        // Output group bits 0x03 name both states.
        Assert.Equal(["AUTOMATICS_ON", "ACTIVATE"], StrelecStatesParser.GetGroupOutputState([0x03]).ToArray());
        // A device state needs two bytes, so one byte throws.
        Assert.Throws<ArgumentException>(() => StrelecStatesParser.GetDeviceState([0x08]));
    }

    [Fact]
    public void Exported_elements_give_addresses_names_and_links_and_unlinked_groups_are_left_out()
    {
        // Makes an element whose Guid's first field is the given number; a parent of 0 becomes
        // Guid.Empty, the mark of a top-level element.
        Element element(int id, int parent, ushort nodeType, string address, params int[] links) => new()
        {
            Id = new Guid(id, 0, 0, new byte[8]), ParentId = parent == 0 ? Guid.Empty : new Guid(parent, 0, 0, new byte[8]),
            NodeType = nodeType, AddressString = address, LinkedElements = [.. links.Select(l => new Guid(l, 0, 0, new byte[8]))]
        };
        // Tree: 1 is the root, 2 is its child, and 3 to 6 sit under 2; element 3 links to 5, while
        // element 4, of the same node type, links to nothing.
        List<Element> all =
        [
            element(1, 0, 101, "1"), element(2, 1, 102, "1"), element(3, 2, 104, "1", 5), element(4, 2, 104, "2"),
            element(5, 2, 76, "12.4"), new Element { Id = new Guid(6, 0, 0, new byte[8]), ParentId = new Guid(2, 0, 0, new byte[8]), NodeType = 108, AddressString = "3", Description = "Guard" }
        ];
        // AddressString "12.4" splits into Address 12 and LAddress 4.
        Assert.Equal((12, 4), (all[4].Address, all[4].LAddress));

        // Only the linked group becomes a partition, next to the device and the local user, so
        // element 4 is left out.
        var segment = new StrelecSyncElement(all[0], all).Children.Single();
        Assert.Equal(["TALNEMEX_DEVICE", "TALNEMEX_LOCAL_USER", "TALNEMEX_PARTITION"], segment.Children.Select(c => c.CoreType).Order());
        var props = segment.Children.Single(c => c.CoreType == "TALNEMEX_DEVICE").GetProps(SharpUtils.Synchronization.PropModes.Create);
        // The device's create props are its address as short 12, then its laddress as ushort 4.
        Assert.Equal([("_address", (object)(short)12), ("_laddress", (ushort)4)], props.Select(p => (p.Key, p.Value)));
        var user = segment.Children.Single(c => c.CoreType == "TALNEMEX_LOCAL_USER");
        // The user's Description becomes its _name.
        Assert.Equal("Guard", user.GetProps(SharpUtils.Synchronization.PropModes.Create)["_name"]);
        // Links are resolved through the callback, which returns one fixed type and id here, so
        // the partition's one link becomes LINKS.type.0 and LINKS.id.0 with a count of 1.
        var links = segment.Children.Single(c => c.CoreType == "TALNEMEX_PARTITION")
            .GetDeferredProps(SharpUtils.Synchronization.PropModes.Create, e => Tuple.Create("TALNEMEX_DEVICE", "1.1.5"));
        Assert.Equal(("TALNEMEX_DEVICE", "1.1.5", 1), ((string)links["LINKS.type.0"], (string)links["LINKS.id.0"], (int)links["LINKS.id.count"]));
    }
}
