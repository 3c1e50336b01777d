using System;
using System.Collections.Generic;
using System.Linq;

using DRAREREX.Misc;

using SharpUtils;

using dralaria.primitives.consts;

namespace RunModule
{
    // КА2 - Напольный Комплект Аппаратуры
    internal class RubiconSUKA2 : RubiconSUBase
    {
        public override UnitType Type => UnitType.Controller;

        internal RubiconSUKA2(Msg message) : base(message) { }

        internal override Protocol.NetDevTypes SUType => Protocol.NetDevTypes.KA2;

        /// <summary>
        /// Appends one train block to cfgData and returns false when the train has no terminal with
        /// a non-zero address. An empty first train still writes 512 zero bytes; an empty second
        /// train writes nothing.
        /// </summary>
        bool appendTrainCfgData(List<byte> cfgData, bool isFirstTrain) {
            int trainDataOffset = cfgData.Count;
            List<byte> trainData = new List<byte>();
            // Обход все состава
            RubiconKA2Train currTrain = FindFirstChild<RubiconKA2Train>(
                c => c.Number == (byte)( isFirstTrain ? 1 : 2 ),
                false
                );
            // Ищем терминалы
            List<RubiconAUBase> childs = currTrain?.FindAllChildren<RubiconAUBase>( c => c.Address != 0, false) ?? new List<RubiconAUBase>();
            // Если нет актуальны сотсавов\терминалов - выход
            if (childs.Count == 0) {
                // Если первый терминал - он должен быть всегда!
                cfgData.AddRange(isFirstTrain ? Enumerable.Repeat((byte)0, 512) : new List<byte>());
                return false;
            } else {
                // Иначе формируем блок данных для обоих случаев
                for (ushort address = 0; address <= 255; address ++) {
                    // Проверка на существование терминала с указанным адресом
                    RubiconAUBase curr = childs.FirstOrDefault( trau => trau.Address == address);
                    // Address 0 is never a terminal slot, so its entry stays zero even when a
                    // child has that address.
                    if (address == 0 || curr == null) {
                        // Терминал не найден
                        cfgData.AddRange(Enumerable.Repeat((byte)0, 2));
                    } else {
                        // Находим терминал!
                        cfgData.AddRange(BitConverter.GetBytes((ushort)(trainDataOffset + 500 + trainData.Count)));
                        // The type goes in the top byte and the low 24 bits of the serial fill the
                        // rest. For example, type 0x03 with serial 0x12345678 gives 0x03345678.
                        uint input = (uint)( ( (byte)curr.TRType) << 24 | ( curr.Serial & 0x00FFFFFF) );
                        trainData.AddRange(BitConverter.GetBytes(input));
                        trainData.AddRange(curr.GetCfgData());
                    }
                }
            }
            // Вставка данных к дата блоку состава
            cfgData.AddRange(trainData);
            return true;
        }

        protected override List<byte> getCfgData()
        {
            List<byte> list = new List<byte>();
            // 0 КА2
            list.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TOPOLOGY) % 256));
            list.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.BOOSTER) % 256));
            list.AddRange(Enumerable.Repeat((byte)0, 6));
            // These bytes act as a placeholder at positions 10-11 that is overwritten once the
            // first train has been appended.
            list.AddRange(BitConverter.GetBytes((ushort)2));
            list.AddRange(Enumerable.Repeat((byte)0, 2));
            // Первый состав
            appendTrainCfgData(list, true);
            // This replaces the placeholder with the offset of the second train. For example, a
            // 12-byte header plus 512 table bytes plus N record bytes gives an offset of 524+N.
            list.RemoveRange(10, 2); // Удаляем 2 поля офсета от настоящего, поставим за вторым отправим.
            list.InsertRange(10, BitConverter.GetBytes((ushort)(list.Count + 2))); // Вставка данных к офсету до первого состава для второго состава 
            
            // Второй состав
            if (!appendTrainCfgData(list, false)) {
                // Ошибка, отставлено 0 в параметрах блока данных, поправим на 0
                list[10] = (byte)0; list[11] = (byte)0;
            }
            return list;
        }

        /// <summary>
        /// This reads only bytes 0 and 1, so cfgData must hold at least two bytes.
        /// </summary>
        internal static Dictionary<string, Object> CreateConfigParams(List<byte> cfgData)
        {
            return new Dictionary<string, object>()
            {
                {RubiconParams.TOPOLOGY, cfgData[0] },
                {RubiconParams.BOOSTER, cfgData[1] }
            };
        }
    }
}
