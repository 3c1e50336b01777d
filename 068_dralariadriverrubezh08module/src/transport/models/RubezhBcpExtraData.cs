using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
///     Запись ОСМ для конфигурирования доп. параметров ПЦО Рубеж-08
///     <br />
///     <paramref name="GsmTerminalDcsUnicode" />: <c>true</c> - кодирование GSM терминалом SMS из UCS2 в DCS7Unicode,
///     <c>false</c> - в DCS7
///     <br />
///     <paramref name="ZoneArmStateOnReaderIndicatorDisable" />: <c>true</c> - отключение индикации состояния ШС в режиме
///     охраны на считывателях, <c>false</c> - включение индикации
///     <br />
///     <paramref name="Line1Mode" />: параметры RS-485 интерфейса №1
///     <br />
///     <paramref name="Line1BaudRate" />: метод определения скорости обмена, <c>0x28</c>=«авто», <c>0x300</c>-<c>0x8000</c>
///     (9600 бод)
///     (4800)(2400)(1200)(600)(300)(150)(100)
///     (4X100)(4X150)(4X300)(4X600)(4X1200)(1000)(500)(250)(125)
///     <br />
///     <paramref name="Line2Mode" />: параметры RS-485 интерфейса №2
///     <br />
///     <paramref name="Line2BaudRate" />: метод определения скорости обмена, <c>0x28</c>=«авто», <c>0x300</c>-<c>0x8000</c>
///     (9600 бод)
///     (4800)(2400)(1200)(600)(300)(150)(100)
///     (4X100)(4X150)(4X300)(4X600)(4X1200)(1000)(500)(250)(125)
///     <br />
///     <paramref name="GsmTerminalPrefix" />: код телефонного префикса для GSM терминала, <c>0x30</c>-<c>0x73</c> («0»-«s»)
///     <br />
///     <paramref name="MajorityLogicWorkTime" />: временной интервал для формирования тревоги «Мажорка». <c>1</c>-<c>238</c>
///     таймеров, <c>252</c>-«отключено»
///     <br />
///     <paramref name="SuTa" />: расчётное время работы от АКБ при неисправной сети ~220 В, секунды = Ta * 300 с (5 минут)
///     <br />
///     <paramref name="SuVs" />: расчётное время работы от АКБ при неисправном ИВЭП, минуты = Vs * 1 мин
/// </summary>
public readonly record struct RubezhBcpExtraData(
    bool GsmTerminalDcsUnicode,
    bool ZoneArmStateOnReaderIndicatorDisable,
    byte Line1Mode,
    byte Line1BaudRate,
    byte Line2Mode,
    byte Line2BaudRate,
    byte GsmTerminalPrefix,
    byte MajorityLogicWorkTime,
    byte SuTa,
    byte SuVs
)
{
    /// <summary>
    /// Bit 0 is always set; bit 1 carries GsmTerminalDcsUnicode and bit 2 carries
    /// ZoneArmStateOnReaderIndicatorDisable. For example, both flags true give 0x07 and both false
    /// give 0x01.
    /// </summary>
    internal byte Config => (byte)(0x01
                                   | (GsmTerminalDcsUnicode ? 1 << 1 : 0)
                                   | (ZoneArmStateOnReaderIndicatorDisable ? 1 << 2 : 0)
                                  );

    /// <summary>
    /// Decodes a block laid out as GetRaw writes it. It returns false with a default value when
    /// fewer than 67 bytes are given, which is the 65 payload bytes plus the two CRC bytes.
    /// </summary>
    internal static bool TryParse(byte[] data, out RubezhBcpExtraData result)
    {
        if (data.Length < 67)
        {
            result = new RubezhBcpExtraData();
            return false;
        }

        // Only bits 1 and 2 are decoded. Bit 0 and the other bits are ignored on read.
        var config = data[0];

        // Byte 1 is skipped, and bytes 8 to 15 are the reserved zero run, so SuTa and SuVs sit at
        // offsets 16 and 17. The offsets must stay in step with the order in GetRaw.
        result = new RubezhBcpExtraData
                 {
                     GsmTerminalDcsUnicode = ((config >> 1) & 0x01) == 1,
                     ZoneArmStateOnReaderIndicatorDisable = ((config >> 2) & 0x01) == 1,
                     Line1Mode = data[2],
                     Line1BaudRate = data[3],
                     Line2Mode = data[4],
                     Line2BaudRate = data[5],
                     GsmTerminalPrefix = data[6],
                     MajorityLogicWorkTime = data[7],
                     SuTa = data[16],
                     SuVs = data[17]
                 };

        return true;
    }

    /// <summary>
    /// Builds the 67-byte block: 65 payload bytes followed by the CRC. The order of the fields
    /// fixes the offsets that TryParse reads.
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        // Count: 8 header bytes, 8 zeros, 2 SuTa/SuVs bytes, then 47 zeros, giving 65 bytes before
        // the checksum.
        List<byte> raw =
        [
            Config,
            0x00,
            Line1Mode,
            Line1BaudRate,
            Line2Mode,
            Line2BaudRate,
            GsmTerminalPrefix,
            MajorityLogicWorkTime,
            ..Enumerable.Repeat((byte)0x00, 8),
            SuTa,
            SuVs,
            ..Enumerable.Repeat((byte)0x00, 47),
        ];

        // The CRC is computed over the finished payload only, so every payload byte must be added
        // before this call.
        var crc = ProtocolUtils.GetCrc(raw, 0x0000, raw.Count - 1);
        raw.AddRange(RubezhBitConverter.GetBytes(crc)); // Контрольная сумма CRC16

        return raw;
    }
};
