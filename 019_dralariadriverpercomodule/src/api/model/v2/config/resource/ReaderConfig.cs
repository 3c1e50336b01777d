/*
 * Builds the 35-byte (0x23) reader payload for command 0x0401 from an IReader: 20 bytes of
 * address, flags, output masks, times and verification type, followed by 15 zero bytes. The
 * numbered comments count bytes from 0, where byte 0 is the address and byte 1 is always zero.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class ReaderConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0401;
        internal const byte SIMPLE = 0x00; //Простой
        internal const byte W26 = 0x01; //Wiegand интерфейс Dorsey 26 (Wiegand 26)
        internal const byte EXTENDED = 0x02; //Расширенный
         
        private readonly IReader _reader;

        public ushort RealSize { get { return 0x23; } }
        public ushort Command { get { return CMND; } }

        internal ReaderConfig(IReader reader)
        {
            _reader = reader;
        }

        public IEnumerable<byte> Serialize()
        {
            var result = new List<byte>(35) { _reader.Address, 0x00 };

            byte tempByte = 0x00; //2 байт
            // BanControl moves to bit 1, and bit 0 stays clear.
            tempByte |= (byte)(_reader.BanControl << 0x01);
            result.Add(tempByte);

            result.Add(0x00); //3 байт

            tempByte = 0x00; //4 байт
            // ApbProtection takes the low bits, ApbControl starts at bit 2 and ApbOpen at bit 6;
            // the time control byte below uses the same layout.
            tempByte |= _reader.ApbProtection;
            tempByte |= (byte)(_reader.ApbControl << 0x02);
            tempByte |= (byte)(_reader.ApbOpen << 0x06);
            result.Add(tempByte);

            tempByte = 0x00; //5 байт (режим контроля времени считывателя)
            tempByte |= _reader.TimeControlProtectrion;
            tempByte |= (byte)(_reader.TimeControlControl << 0x02);
            tempByte |= (byte)(_reader.TimeControlOpen << 0x06);
            result.Add(tempByte);

            result.Add(_reader.MaskInput); //6 байт
            result.Add(_reader.ActOutput); //7 байт
            result.Add(_reader.NormOutput); //8 байт
            result.Add(_reader.ActOutputVisitor); //9 байт
            result.Add(_reader.ActOutputUser); //10 байт
            result.Add(_reader.TimeMaskInput); //11 байт (тайм маска)
            result.Add(_reader.TimeActOutput); //12 байт
            result.Add(_reader.TimeNormOutput); //13 байт
            result.Add(_reader.TimeActOutputVisitor); //14 байт
            result.Add(_reader.TimeActOutputUser); //15 байт
            result.Add(_reader.RuleNum); //16 байт

            tempByte = 0x00; //17 байт
            // Two-bit time settings sit at bits 0, 2 and 4 here and at bits 0 and 2 in the next
            // byte. In that next byte the user value comes before the visitor value, the reverse
            // of the output bytes above.
            tempByte |= _reader.TimeCharMaskInput;
            tempByte |= (byte)(_reader.TimeCharActOutput << 0x02);
            tempByte |= (byte)(_reader.TimeCharNormOutput << 0x04);
            result.Add(tempByte);

            tempByte = 0x00; //18 байт
            tempByte |= _reader.TimeCharActOutputUser;
            tempByte |= (byte)(_reader.TimeCharActOutputVisitor << 0x02);
            result.Add(tempByte);

            result.Add(_reader.VerifyType); //19 байт

            // Pads the 20 bytes up to the declared 35.
            result.AddRange(Enumerable.Repeat((byte)0x00, 0x0F));
            return result;
        }
    }
}
