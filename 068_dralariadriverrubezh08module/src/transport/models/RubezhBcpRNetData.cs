/*
 * Holds two line mode and baud-rate pairs for one controller block. GetRaw lays them out after a
 * constant config byte of 1 and a zero byte, then appends a ProtocolUtils.GetCrc checksum.
 * TryParse reads the pairs back from offsets 2 to 5 and skips the two leading bytes.
 */
using System.Text;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Описывает данные для сконфигурации интерфейсного контроллера R-Net ПАК «Рубеж»
/// </summary>
public readonly record struct RubezhBcpRNetData(
    byte Line1Mode,
    byte Line1BaudRate,
    byte Line2Mode,
    byte Line2BaudRate)
{
    /// <summary>
    /// No flags are carried, so only bit 0 is set, matching the fixed first bit in the other
    /// blocks' config bytes.
    /// </summary>
    internal byte Config => 1;

    internal static bool TryParse(byte[] data, out RubezhBcpRNetData result)
    {
        // Bytes 0 and 1, which GetRaw writes as 1 and 0, are not validated here, so any values in
        // them parse.
        if (data.Length < 8)
        {
            result = default;
            return false;
        }

        result = new RubezhBcpRNetData
        {
            Line1Mode = data[2],
            Line1BaudRate = data[3],
            Line2Mode = data[4],
            Line2BaudRate = data[5]
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> result =
        [
            Config,
            0,
            Line1Mode,
            Line1BaudRate,
            Line2Mode,
            Line2BaudRate
        ];
        // The six bytes are passed to GetCrc with arguments 0 and 5, and the result is appended
        // after them.
        var crc = ProtocolUtils.GetCrc(result, 0, 5);
        result.AddRange(RubezhBitConverter.GetBytes(crc));
        return result;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhBcpRNetData");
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
        builder.Append("Line1Mode = ");
        builder.Append(Line1Mode.ToString());
        builder.Append(", Line1BaudRate = ");
        builder.Append(Line1BaudRate.ToString());
        builder.Append(", Line2Mode = ");
        builder.Append(Line2Mode.ToString());
        builder.Append(", Line2BaudRate = ");
        builder.Append(Line2BaudRate.ToString());
        return true;
    }
}
