using System;
using System.Linq;

namespace RunModule
{
    /// <summary>
    /// Оболочка для преобразования пакетов MideDex7000.
    /// </summary>
    internal class Packet
    {
        /// <summary>
        /// Трансмиссионный идентификатор(ID) или идентификатор транзакции
        /// </summary>
        private ushort _idTransaction;
        /// <summary>
        /// Протокол идентификатор(ID)
        /// </summary>
        private ushort _idProtocol;
        /// <summary>
        /// длина полезной нагрузки
        /// </summary>
        private ushort _lengthPacket;
        /// <summary>
        /// ID устройства
        /// </summary>
        private byte _idDevice;
        /// <summary>
        /// тип команды
        /// 3 Read from multiple registers - чтение
        /// 6 Write single register - запись
        /// </summary>
        private byte _typeCommand;

        /// <summary>
        /// данные
        /// </summary>
        internal ushort[] Data { get; private set; }

        /// <summary>
        /// Создает сообщение из параметров.
        /// </summary>
        /// <param name="idTransaction">ID транзакции</param>
        /// <param name="idDevice">ID устройства</param>
        /// <param name="typeCommand">тип(действие 3 - чтение, 6 - запись)</param>
        /// <param name="data">Массив байт.</param>
        public Packet(ushort idTransaction, byte idDevice, byte typeCommand, ushort[] data)
        {
            _idTransaction = idTransaction;
            _idDevice = idDevice;
            _typeCommand = typeCommand;
            Data = data;
            // Length counts unit ID and command byte (2) plus two bytes per register; e.g. three
            // registers give 8.
            _lengthPacket = (ushort)(2 + (Data.Length * 2));
        }

        /// <summary>
        /// Создает сообщение из массива байт.
        /// </summary>
        /// <param name="data">Массив байт.</param>
        public Packet(byte[] data)
        {
            // Byte 7 is the command code; any other code leaves Data null.
            switch (data[7])
            {
                case TypeCommand.ReadHoldingRegisters:
                    // Byte 8 holds the payload byte count, so an odd count drops the last byte.
                    Data = new ushort[data[8] / 2]; // uint16 = 2 байта
                    // ответ от устройства - сразу байты переворачиваем: 08 52 | 04 08: вернуть 04 08 | 85 20 и потом перевернуть для uint16: 20 85 | 08 04
                    System.Buffer.BlockCopy(data.Skip(9).Take(data[8]).Reverse().ToArray(), 0, Data, 0, data[8]);

                    // перевернуть байты как для USHORT "AА BB" -> "BB AA"
                    Data = Data.Reverse().ToArray();
                    break;
                case TypeCommand.PresetSingleRegister:
                    Data = new ushort[2]; // UShort[]
                    // Bytes 8-11 (register address and value) are taken and reversed, then the
                    // registers are put back in order, as for command 3.
                    data = data.Skip(8).Take(4).Reverse().ToArray();
                    // копируем 4 байта данных, взятых с 8 индекса пакета. 2 - id устройство и тип; 2 - id транзакции; 2 - длина данных; 2 - id device и тип команды
                    System.Buffer.BlockCopy(data, 0, Data, 0, 4);
                    Data = Data.Reverse().ToArray();
                    break;
            }

        }

        /// <summary>
        /// Конвертация пакета в массив байт.
        /// </summary>
        internal byte[] toArrayByte()
        {
            // id пакет(транзакции) .... 0 1 - индекс
            byte[] bytesTransaction = BitConverter.GetBytes(_idTransaction);
            // длина пакета(данных) .... 4 5 - индекс
            byte[] bytesLenght = BitConverter.GetBytes(_lengthPacket);

            // Header is 8 bytes (transaction, protocol, length, unit ID, command) followed by two
            // bytes per register.
            byte[] result = new byte[8 + Data.Length * 2];
            // BitConverter yields little-endian on the usual platforms; indices are swapped to
            // send big-endian.
            result[0] = bytesTransaction[1];
            result[1] = bytesTransaction[0];
            result[2] = 0;   // id протокол
            result[3] = 0;
            result[4] = bytesLenght[1];   // длина
            result[5] = bytesLenght[0];
            result[6] = _idDevice;  // ID устройства и тип команды
            result[7] = _typeCommand;
            for (int i = 0; i < Data.Length; i++)
            {
                byte[] dataBytes = BitConverter.GetBytes(Data[i]);
                // Each register is written high byte first; e.g. 0x0102 goes out as 01 02.
                result[8 + i * 2] = dataBytes[1];    // массив переворачивается
                result[9 + i * 2] = dataBytes[0];
            }
            return result;
        }
    }
}
