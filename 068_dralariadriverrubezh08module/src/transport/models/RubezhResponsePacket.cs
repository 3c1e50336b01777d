/*
 * Checks a controller response frame and splits it into header fields and a payload. Parse first
 * checks the three-byte start marker. On non-Ethernet links it then strips the zero bytes that
 * follow B6 and B9. It then checks the length byte and the trailing CRC before decoding, and any
 * failed check returns null instead of throwing.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.rubezh_08.module.transport.models
{
    public class RubezhResponsePacket
    {

        internal byte[] Data { get; private set; } = Array.Empty<byte>();

        #region ControllerProtocol;
        private const byte START_SEQ_MSB = 0xB9;
        private const byte START_SEQ2_MSB = 0xB6;
        private const byte START_SEQ_LSB = 0x46;
        private const byte START_SEQ_ADR = 0x01;
        #endregion

        internal ushort BCPSerial { get; private set; }
        internal Protocol.BaseCommands BaseCommand { get; private set; }
        internal Protocol.StatesWord StateWord { get; private set; }
        internal Protocol.ReturnCodes ReturnCode { get; private set; }



        /// <param name="raw">Передать сырой массив байт</param>
        /// <param name="isEthernet">Является ли источник Ethernet. Связано с конвертацией длины</param>
        /// <returns></returns>
        internal static RubezhResponsePacket Parse(byte[] raw, bool isEthernet)
        {
            // B9 46 01 35 4B 0E 00 8F CC FF 03 01 7E 0E 00 00 81 E5 | 06 0E

            if (raw == null || raw.Length < 9 || raw.Length < 3)
            {
                return null;
            }

            // Only the start marker B9 46 01 is accepted.
            if (raw[0] != START_SEQ_MSB || raw[1] != START_SEQ_LSB || raw[2] != START_SEQ_ADR)
            {
                return null;
            }

            var data = isEthernet ? raw.ToList() : new List<byte>(raw.Length);

            if (!isEthernet)
            {
                // нужна конвертация
                // В2 было преобразовано в B6 00
                // B9 было преобразовано в В9 00
                for (var i = 0; i < raw.Length; i++)
                {
                    // From index 3 on, a B6 or B9 byte must be followed by 0x00. The marker byte
                    // is kept and the zero is skipped by the extra increment. The final byte is
                    // exempt, so raw[i + 1] never reads past the end.
                    if (i > 2 && i != raw.Length - 1
                        && (raw[i] == START_SEQ2_MSB || raw[i] == START_SEQ_MSB))
                    {
                        // далее обязательно нужно быть 0
                        if (raw[i + 1] != 0x00)
                        {
                            return null;
                        }

                        data.Add(raw[i++]);
                        continue;
                    }

                    data.Add(raw[i]);
                }
            }

            // The count always equals data.Count - 8, the bytes between the six-byte header and
            // the two CRC bytes, so a 22-byte frame needs 0x0E at index 5.
            var dataLength = data.GetRange(6, data.Count - 8).Count;
            var lengthInPacket = data[5];
            if (dataLength != lengthInPacket)
            {
                return null;
            }

            // вычисляем контрольную сумму
            var calculatedCrc = ProtocolUtils.GetCrc(data.GetRange(0, data.Count - 2));

            // The received CRC is stored low byte first in the last two bytes.
            var crcBytes = (ushort)(data[data.Count - 2] + (data[data.Count - 1] << 8));

            if (calculatedCrc != crcBytes)
            {
                return null;
            }

            // The serial is bytes 3-4 and the return code bytes 11-12, both low byte first. The
            // state word is bytes 6-9 and the command is byte 10. The payload runs from byte 13 up
            // to the CRC.
            return new RubezhResponsePacket
            {
                BCPSerial = (ushort)(data[3] + (data[4] << 8)),
                StateWord = (Protocol.StatesWord)BitConverter.ToInt32(data.GetRange(6, 4).ToArray()),
                BaseCommand = (Protocol.BaseCommands)data[10],
                ReturnCode = (Protocol.ReturnCodes)(ushort)((data[12] << 8) | data[11]),
                Data = data.GetRange(13, data.Count - 15).ToArray()
            };
        }

        public override string ToString() => $"SerialNumber: {BCPSerial}. StateWord: {StateWord}. Code: {ReturnCode}";
    }

}
