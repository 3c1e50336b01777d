/*
 * Builds outgoing request frames for a device addressed by a 16-bit serial. The constructors hold
 * the serial, command and payload, and GetRawData turns them into bytes with a length field and
 * CRC, adding byte stuffing only for non-Ethernet links.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.models;

public class RubezhRequestPacket
{
    static readonly byte START_SEQ_MSB = 0xB6;
    static readonly byte START_SEQ_LSB = 0x49;
    static readonly byte START_SEQ_ADR = 0x1;

    internal RubezhRequestPacket(ushort bcpSerial, Protocol.BaseCommands baseCommand)
    {
        this.BCPSerial = bcpSerial;
        this.BaseCommand = baseCommand;
        this.Data = new List<byte>();
    }

    /// <summary>
    /// The given list is stored as is, so later changes to it by the caller also change the packet.
    /// </summary>
    internal RubezhRequestPacket(ushort bcpSerial, Protocol.BaseCommands baseCommand, List<byte> data)
    {
        this.BCPSerial = bcpSerial;
        this.BaseCommand = baseCommand;
        this.Data = data;
    }

    internal RubezhRequestPacket(ushort bcpSerial, Protocol.BaseCommands baseCommand, params byte[] dataBytes)
    {
        this.BCPSerial = bcpSerial;
        this.BaseCommand = baseCommand;
        this.Data = new List<byte>(dataBytes);
    }

    internal ushort BCPSerial { get; private set; }
    internal Protocol.BaseCommands BaseCommand { get; private set; }
    internal List<byte> Data { get; private set; }


    internal List<byte> GetRawData(bool isEthernet)
    {
        // The header is the three start bytes, then the serial low byte first (0x1234 gives 0x34,
        // 0x12), then a length that also counts the command byte, so two data bytes give 3.
        List<byte> bytes =
        [
            START_SEQ_MSB,
            START_SEQ_LSB,
            START_SEQ_ADR,
            (byte)(this.BCPSerial & 0xFF),
            (byte)((this.BCPSerial >> 8) & 0xFF),
            (byte)(this.Data.Count + 1),
        ];
        bytes.Add((byte)this.BaseCommand);
        bytes.AddRange(this.Data);
        // The CRC covers everything from the first start byte through the data and is appended low
        // byte first.
        ushort crc = ProtocolUtils.GetCrc(bytes, false);
        bytes.Add((byte)(crc & 0xFF));
        bytes.Add((byte)((crc >> 8) & 0xFF));

        if (isEthernet) return bytes;

        // Starting at 3 leaves the start sequence untouched. Each later 0xB6 gets a 0x00 after it,
        // and ++i steps past that inserted zero so it is not scanned again.
        for (int i = 3; i < bytes.Count; i++)
        {
            if (bytes[i] == START_SEQ_MSB)
            {
                bytes.Insert(++i, 0x00);
            }
        }

        return bytes;
    }

    public override string ToString()
    {
        return $"SerialNumber: {(int)this.BCPSerial}. Command: {this.BaseCommand}";
    }
}
