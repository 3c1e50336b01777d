/*
 * Packs one settings block into bytes and reads it back. GetRaw writes a config byte, then
 * Language, BacklightingMode and FastRsProgramRun, then two zero bytes, and appends the
 * ProtocolUtils.GetCrc result converted by RubezhBitConverter. TryParse reads the first four bytes
 * of that same layout. ToString and PrintMembers produce a one-line text form of the fields.
 */
using System.Text;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Описывает данные для сконфигурации интерфейса "Общие параметры" ПАК «Рубеж»
/// </summary>
public readonly record struct RubezhBcpCommonData(
    bool KbdBeepDisable,
    bool LcdForcedInit,
    bool DisableCheckBatt,
    byte Language,
    byte BacklightingMode,
    byte FastRsProgramRun)
{
    /// <summary>
    /// Bit 0 is always set and each flag owns one higher bit; for example, KbdBeepDisable and
    /// DisableCheckBatt set to true give 1 | 0x02 | 0x08 = 0x0B. TryParse ignores bit 0.
    /// </summary>
    internal byte Config => (byte)(1 |
                                   (KbdBeepDisable ? 0x02 : 0) |
                                   (LcdForcedInit ? 0x04 : 0) |
                                   (DisableCheckBatt ? 0x08 : 0));

    internal static bool TryParse(byte[] data, out RubezhBcpCommonData result)
    {
        // Eight bytes are required even though only indices 0 to 3 are read. A null array throws
        // here instead of returning false.
        if (data.Length < 8)
        {
            result = default;
            return false;
        }

        var config = data[0];
        result = new RubezhBcpCommonData
        {
            KbdBeepDisable = ((config >> 1) & 1) == 1,
            LcdForcedInit = ((config >> 2) & 1) == 1,
            DisableCheckBatt = ((config >> 3) & 1) == 1,
            Language = data[1],
            BacklightingMode = data[2],
            FastRsProgramRun = data[3]
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        // Four field bytes plus two zeros make six bytes, which GetCrc receives with arguments 0
        // and 5 before its result is appended.
        List<byte> result =
        [
            Config,
            Language,
            BacklightingMode,
            FastRsProgramRun,
            .. Enumerable.Repeat((byte)0, 2)
        ];
        var crc = ProtocolUtils.GetCrc(result, 0, 5);
        result.AddRange(RubezhBitConverter.GetBytes(crc));
        return result;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhBcpCommonData");
        builder.Append(" { ");
        // PrintMembers always returns true, so a space always comes before the closing brace.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("KbdBeepDisable = ");
        builder.Append(KbdBeepDisable.ToString());
        builder.Append(", LcdForcedInit = ");
        builder.Append(LcdForcedInit.ToString());
        builder.Append(", DisableCheckBatt = ");
        builder.Append(DisableCheckBatt.ToString());
        builder.Append(", Language = ");
        builder.Append(Language.ToString());
        builder.Append(", BacklightingMode = ");
        builder.Append(BacklightingMode.ToString());
        builder.Append(", FastRsProgramRun = ");
        builder.Append(FastRsProgramRun.ToString());
        return true;
    }
}
