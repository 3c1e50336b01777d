/*
 * Encodes a settings block for a tag recorder. The block holds two flags in a config byte, then
 * HidType, HidSerialNumber converted by RubezhBitConverter, ElementHw and a ProtocolUtils.GetCrc
 * checksum. TryParse reverses this layout, reading the serial with RubezhBitConverter.ToUInt16, so
 * the same converter handles both directions.
 */
using System.Text;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Описывает данные для сконфигурации параметров регистратора пользовательских id-меток ПАК «Рубеж»
/// </summary>
public readonly record struct RubezhBcpUserIdRecordData(
    bool AutoRecordActive,
    bool PcSend,
    byte HidType,
    ushort HidSerialNumber,
    byte ElementHw)
{
    /// <summary>
    /// Bit 0 is always set, AutoRecordActive is bit 1 and PcSend is bit 2. Both flags true give
    /// 0x07, and both false give 0x01.
    /// </summary>
    internal byte Config => (byte)(1 |
                                   (AutoRecordActive ? 0x02 : 0) |
                                   (PcSend ? 0x04 : 0));

    internal static bool TryParse(byte[] data, out RubezhBcpUserIdRecordData result)
    {
        // Seven bytes are required. The fields occupy bytes 0 to 4, with the serial read from
        // offset 2 and ElementHw taken from offset 4.
        if (data.Length < 7)
        {
            result = default;
            return false;
        }
        
        var config = data[0];
        result = new RubezhBcpUserIdRecordData
        {
            AutoRecordActive = ((config >> 1) & 1) == 1,
            PcSend = ((config >> 2) & 1) == 1,
            HidType = data[1],
            HidSerialNumber = RubezhBitConverter.ToUInt16(data, 2),
            ElementHw = data[4]
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> result =
        [
            Config,
            HidType
        ];
        result.AddRange(RubezhBitConverter.GetBytes(HidSerialNumber));
        result.Add(ElementHw);
        // The config, HidType, serial and ElementHw bytes go to GetCrc with arguments 0 and 4, and
        // the checksum is appended after them.
        var crc = ProtocolUtils.GetCrc(result, 0, 4);
        result.AddRange(RubezhBitConverter.GetBytes(crc));
        return result;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhBcpUserIdRecordData");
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
        builder.Append("AutoRecordActive = ");
        builder.Append(AutoRecordActive.ToString());
        builder.Append(", PcSend = ");
        builder.Append(PcSend.ToString());
        builder.Append(", HidType = ");
        builder.Append(HidType.ToString());
        builder.Append(", HidSerialNumber = ");
        builder.Append(HidSerialNumber.ToString());
        builder.Append(", ElementHw = ");
        builder.Append(ElementHw.ToString());
        return true;
    }
}
