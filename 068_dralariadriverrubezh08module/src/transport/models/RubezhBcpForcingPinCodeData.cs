/*
 * Packs a PIN code into a record of a config byte, the PIN and a zero byte followed by a checksum,
 * and reads the PIN back from the same offset.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhBcpForcingPinCodeData(uint PinCode)
{
    internal byte Config => 0x01;

    internal static bool TryParse(byte[] data, out RubezhBcpForcingPinCodeData result)
    {
        // Eight bytes cover the config byte, four PIN bytes, the zero byte and the two CRC16 bytes
        // that GetRaw appends.
        if (data.Length < 8)
        {
            result = new RubezhBcpForcingPinCodeData();
            return false;
        }

        result = new RubezhBcpForcingPinCodeData
                 {
                     PinCode = RubezhBitConverter.ToUInt32(data, 1)
                 };

        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> raw =
        [
            Config,
            ..RubezhBitConverter.GetBytes(PinCode),
            0x00
        ];

        var crc = ProtocolUtils.GetCrc(raw, 0x0000, raw.Count - 1);
        raw.AddRange(RubezhBitConverter.GetBytes(crc)); // Контрольная сумма CRC16

        return raw;
    }
};
