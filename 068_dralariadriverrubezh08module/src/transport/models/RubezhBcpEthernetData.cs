/*
 * Maps a block of controller network settings: a flag byte, four IPv4 addresses and three ports.
 * TryParse reads them from at least 32 bytes. GetRaw writes the same layout, pads it with seven
 * zero bytes and appends a two-byte checksum.
 */
using System.Buffers.Binary;
using System.Net;
using System.Runtime.CompilerServices;

using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhBcpEthernetData(
    bool WebConsoleDisable,
    bool PcProtocolTcpIp,
    bool ErrorReg,
    IPAddress IpAddress,
    IPAddress SubnetMask,
    IPAddress Gate,
    IPAddress PcIpAddress,
    ushort PcPort,
    ushort BcpPort,
    ushort OutPort)
{
    internal byte Config
    {
        get
        {
            // Bit 0 is always set, and bits 1 to 3 carry the three flags. For example, with only
            // PcProtocolTcpIp true the byte is 1 | 4 = 5.
            const byte BuildInVersion = 1;
            return (byte)(BuildInVersion
                | (WebConsoleDisable ? 1 << 1 : 0)
                | (PcProtocolTcpIp ? 1 << 2 : 0)
                | (ErrorReg ? 1 << 3 : 0));
        }
    }

    internal static bool TryParse(byte[] data, out RubezhBcpEthernetData result)
    {
        if (data.Length < 32)
        {
            result = default;
            return false;
        }

        // Only bits 1 to 3 of the config byte are read back, so bit 0 is ignored.
        var config = data[0];
        // Addresses start at offsets 1, 5, 9 and 13, and the ports at 17, 19 and 21. Bytes from
        // offset 23 onward are not read.
        result = new()
        {
            WebConsoleDisable = ((config >> 1) & 1) == 1,
            PcProtocolTcpIp = ((config >> 2) & 1) == 1,
            ErrorReg = ((config >> 3) & 1) == 1,

            IpAddress = RubezhBitConverter.ToIpAddress(data, 1),
            SubnetMask = RubezhBitConverter.ToIpAddress(data, 1 + 4),
            Gate = RubezhBitConverter.ToIpAddress(data, 1 + 4 + 4),
            PcIpAddress = RubezhBitConverter.ToIpAddress(data, 1 + 4 + 4 + 4),
            PcPort = RubezhBitConverter.ToUInt16(data, 1 + 4 + 4 + 4 + 4),
            BcpPort = RubezhBitConverter.ToUInt16(data, 1 + 4 + 4 + 4 + 4 + 2),
            OutPort = RubezhBitConverter.ToUInt16(data, 1 + 4 + 4 + 4 + 4 + 2 + 2),
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> result =
        [
            Config,
            ..RubezhBitConverter.GetBytes(IpAddress),
            ..RubezhBitConverter.GetBytes(SubnetMask),
            ..RubezhBitConverter.GetBytes(Gate),
            ..RubezhBitConverter.GetBytes(PcIpAddress),
            ..RubezhBitConverter.GetBytes(PcPort),
            ..RubezhBitConverter.GetBytes(BcpPort),
            ..RubezhBitConverter.GetBytes(OutPort),
            ..Enumerable.Repeat<byte>(0, 7)
        ];

        // With 4-byte addresses and 2-byte ports the list holds 30 bytes here. The checksum is
        // computed with arguments 0 and 29, and its bytes go after the padding.
        ushort crc = ProtocolUtils.GetCrc(result, 0, 29);
        result.AddRange(RubezhBitConverter.GetBytes(crc));

        return result;
    }
}
