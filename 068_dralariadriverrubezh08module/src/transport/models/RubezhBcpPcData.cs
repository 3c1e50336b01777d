/*
 * Packs and unpacks a device-interface settings block. The Config property folds two flags and two
 * 2-bit modes into one byte. GetRaw follows that byte with Mode, BaudRate, Interface, both license
 * arrays and two zero bytes, then appends a ProtocolUtils.GetCrc checksum. TryParse splits the
 * config byte back into its fields and copies two 4-byte licenses from offsets 4 and 8.
 */
using System.Text;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Описывает данные для сконфигурации приборного интерфейса ПАК «Рубеж»
/// </summary>
public readonly record struct RubezhBcpPcData(
    bool RemoteConsoleDisable,
    byte RemoteConfigMode,
    byte RemoteControlMode,
    bool RegConnectLost,
    byte Mode,
    byte BaudRate,
    byte Interface,
    byte[] ProtocolLicense,
    byte[] ControlLicense)
{
    /// <summary>
    /// Bit 0 is fixed at 1, bit 1 is RemoteConsoleDisable, bits 2–3 are RemoteConfigMode, bits 4–5
    /// are RemoteControlMode and bit 6 is RegConnectLost. TryParse masks each mode to two bits, so
    /// only mode values 0–3 round-trip. For example, modes 2 and 1 with RegConnectLost set give 1 |
    /// 8 | 16 | 64 = 0x59.
    /// </summary>
    internal byte Config => (byte)(1 |
                                   (RemoteConsoleDisable ? 0x02 : 0) |
                                   RemoteConfigMode << 2 |
                                   RemoteControlMode << 4 |
                                   (RegConnectLost ? 0x40 : 0));

    internal static bool TryParse(byte[] data, out RubezhBcpPcData result)
    {
        // Sixteen bytes are required, although only bytes 0 to 11 are read.
        if (data.Length < 16)
        {
            result = default;
            return false;
        }

        var config = data[0];
        result = new RubezhBcpPcData
        {
            RemoteConsoleDisable = ((config >> 1) & 1) == 1,
            RemoteConfigMode = (byte)((config >> 2) & 3),
            RemoteControlMode = (byte)((config >> 4) & 3),
            RegConnectLost = ((config >> 6) & 1) == 1,
            Mode = data[1],
            BaudRate = data[2],
            Interface = data[3],
            ProtocolLicense = data.AsSpan(4, 4).ToArray(),
            ControlLicense = data.AsSpan(8, 4).ToArray()
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        // With the 4-byte licenses that TryParse produces, the list holds 14 bytes before the
        // checksum. A default value has null license arrays, and spreading them throws.
        List<byte> result =
        [
            Config,
            Mode,
            BaudRate,
            Interface,
            .. ProtocolLicense,
            .. ControlLicense,
            .. Enumerable.Repeat((byte)0, 2)
        ];
        // The checksum is computed with arguments 0 and 13 and then appended after the 14 bytes.
        var crc = ProtocolUtils.GetCrc(result, 0, 13);
        result.AddRange(RubezhBitConverter.GetBytes(crc));
        return result;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhBcpPcData");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("RemoteConsoleDisable = ");
        builder.Append(RemoteConsoleDisable.ToString());
        builder.Append(", RemoteConfigMode = ");
        builder.Append(RemoteConfigMode.ToString());
        builder.Append(", RemoteControlMode = ");
        builder.Append(RemoteControlMode.ToString());
        builder.Append(", RegConnectLost = ");
        builder.Append(RegConnectLost.ToString());
        builder.Append(", Mode = ");
        builder.Append(Mode.ToString());
        builder.Append(", BaudRate = ");
        builder.Append(BaudRate.ToString());
        builder.Append(", Interface = ");
        builder.Append(Interface.ToString());
        builder.Append(", ProtocolLicense = ");
        // The arrays go through Append(object), so their type name is printed rather than their
        // bytes.
        builder.Append(ProtocolLicense);
        builder.Append(", ControlLicense = ");
        builder.Append(ControlLicense);
        return true;
    }
}
