/*
 * Converts printer settings between a record and a byte block. TryParse reads the code page, mode,
 * end-of-line mode and eight filter flags from bytes 0 to 3. GetRaw writes the same fields back in
 * that order and appends a CRC over them. Config and Filter hold the packing rules, and TryParse
 * reverses them.
 */
using System.Collections.Generic;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models
{

    /// <param name="CodePage"><see cref="RubezhBcpCodePage"/></param>
    /// <param name="Mode"><see cref="RubezhBcpMode"/></param>
    public readonly record struct RubezhBcpPrinterData(
        ushort CodePage, 
        ushort Mode, 
        ushort EolMode, 
        bool FilterAccessInfo,
        bool FilterAlarmInfo, 
        bool FilterEdInfo,
        bool FilterTechnoInfo,
        bool FilterOtherInfo,
        bool FilterAlarm,
        bool FilterTrouble,
        bool FilterConfig)
    {
        /// <summary>
        /// Bit 0 is always set and CodePage fills bits 2 and up, so CodePage 3 gives 0x0D; values
        /// over 63 lose their high bits in the byte cast.
        /// </summary>
        internal byte Config => (byte)(0x01 | (CodePage << 2));
        /// <summary>
        /// Each flag owns one bit, from FilterAccessInfo at 0x01 to FilterConfig at 0x80, the same
        /// positions TryParse reads back from byte 3.
        /// </summary>
        internal byte Filter => (byte)((FilterAccessInfo ? 0x01 : 0)
            | (FilterAlarmInfo ? 0x02 : 0)
            | (FilterEdInfo ? 0x04 : 0)
            | (FilterTechnoInfo ? 0x08 : 0)
            | (FilterOtherInfo ? 0x10 : 0)
            | (FilterAlarm ? 0x20 : 0)
            | (FilterTrouble ? 0x40 : 0)
            | (FilterConfig ? 0x80 : 0));


        internal static bool TryParse(byte[] data, out RubezhBcpPrinterData result)
        {
            // Six bytes are required, though only the first four are decoded.
            if (data.Length < 6)
            {
                result = default;
                return false;
            }

            var filters = data[3];

            // Byte 0 is shifted right by two, which drops the bits Config sets below the code
            // page, so 0x0D decodes back to CodePage 3.
            result = new RubezhBcpPrinterData
            (
                CodePage: (ushort)(data[0] >> 2),
                Mode: data[1],
                EolMode: data[2],
                FilterAccessInfo: (filters & 0x01) == 0x01,
                FilterAlarmInfo: ((filters >> 1) & 0x01) == 0x01,
                FilterEdInfo: ((filters >> 2) & 0x01) == 0x01,
                FilterTechnoInfo: ((filters >> 3) & 0x01) == 0x01,
                FilterOtherInfo: ((filters >> 4) & 0x01) == 0x01,
                FilterAlarm: ((filters >> 5) & 0x01) == 0x01,
                FilterTrouble: ((filters >> 6) & 0x01) == 0x01,
                FilterConfig: ((filters >> 7) & 0x01) == 0x01
            );

            return true;
        }

        public IReadOnlyCollection<byte> GetRaw()
        {
            // The written layout is Config, then Mode and EolMode as one byte each, then Filter,
            // then the CRC.
            var result = new List<byte>(6)
            {
                Config
            };

            result.Add((byte)Mode);
            result.Add((byte)EolMode);
            
            result.Add(Filter);

            // The CRC is computed before it is appended, so it covers only the four settings
            // bytes.
            var crc = ProtocolUtils.GetCrc(result, 0, 3);

            result.AddRange(RubezhBitConverter.GetBytes(crc));

            return result;
        }
    }

}
