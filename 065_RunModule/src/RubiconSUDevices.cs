/*
 * Packs the configuration parameters of each kind of subordinate device into the byte block sent
 * to it, and unpacks a received block back into named parameters; an access-point node at the end
 * turns status codes and card events into messages. Most device classes override getCfgData, which
 * reads values through DrarerexParams and lays them out at fixed offsets, and hide the static
 * CreateConfigParams, which reads the same offsets from a list and returns a dictionary keyed by
 * RubiconParams names. The two methods of a class mirror one layout, so a field moved or resized
 * in one has to move in the other. Some blocks build on another device's block (SKIU02 on SKIU01,
 * SKIU06 on SKIU02) or reuse it whole (BIS01, PUO03R). The access point remembers the user of
 * certain events and sends every event message it is given, adding card data and a matched user to
 * card reads.
 */
using DRAREREX.Misc;
using static RunModule.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUBIS01 : RubiconSUBIS
    {
        /// <summary>
        /// Every device class here reports the Controller unit type; the access-point node at the
        /// end of the namespace is the one that reports Lock.
        /// </summary>
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUBIS01(Msg message) : base(message) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.BIS_01;

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Static methods are not virtual, so the new modifier only hides the base version and
            // a caller reaches this one only by naming RubiconSUBIS01; it hands the block to the
            // RubiconSUBIS decoder because this class keeps the inherited getCfgData layout.
            return RubiconSUBIS.CreateConfigParams(cfgData);
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUIBP12 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUIBP12(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.IBP12;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Byte 0 carries the two low bits of CFG_FLAGS inverted, so a flag set to 1 goes out
            // as a cleared bit: CFG_FLAGS 1 gives ~1 & 0x03 = 0x02, and 0 gives 0x03; higher flag
            // bits are dropped by the mask.
            List<byte> result = new List<byte>
            {
                (byte)(~DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0x03),
            };

            // Three zero bytes pad the block to four bytes; CreateConfigParams reads only byte 0.
            result.AddRange(Enumerable.Repeat<byte>(0, 3));

            return result;
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Undoes the inversion of getCfgData: a received 0x02 gives ~0x02 & 0x03 = 1. The byte
            // is promoted to int before ~, and the mask discards the high bits that the complement
            // sets. An empty list makes the indexer throw ArgumentOutOfRangeException.
            return new Dictionary<string, object>
            {
                { RubiconParams.CFG_FLAGS, (~cfgData[0]) & 0x03 },
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUKD2 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUKD2(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.KD2;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Eight bytes, four per access point, AP1 then AP2: a packed flag byte, then lock
            // time, held time and reader mode, each cut to its low byte. In the flag byte bit 0 is
            // HELD_IND, bit 1 CRACK_IND and bits 2-4 MODE; held 1, crack 0, mode 3 gives 0x01 |
            // 0x00 | (3 << 2) = 0x0D. The masks truncate wider values, so a mode of 8 gives (8 <<
            // 2) & 0x1C = 0.
            return new List<byte>
            {
                (byte)(((DrarerexParams.GetParamAsInt32(RubiconParams.AP1_HELD_IND) & 0x01) | ((DrarerexParams.GetParamAsInt32(RubiconParams.AP1_CRACK_IND) << 1) & 0x02) | ((DrarerexParams.GetParamAsInt32(RubiconParams.AP1_MODE) << 2) & 0x1C))),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP1_LOCK_TIME) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP1_HELD_TIME) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP1_RDR_MODE) & 0xFF),

                (byte)(((DrarerexParams.GetParamAsInt32(RubiconParams.AP2_HELD_IND) & 0x01) | ((DrarerexParams.GetParamAsInt32(RubiconParams.AP2_CRACK_IND) << 1) & 0x02) | ((DrarerexParams.GetParamAsInt32(RubiconParams.AP2_MODE) << 2) & 0x1C))),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP2_LOCK_TIME) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP2_HELD_TIME) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.AP2_RDR_MODE) & 0xFF),
            };
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Reads the same eight-byte layout back: the flag byte 0x0D decodes to HELD_IND 1,
            // CRACK_IND (0x0D >> 1) & 1 = 0 and MODE (0x0D >> 2) & 7 = 3. Times and reader mode
            // come back as raw byte values, and a list shorter than eight bytes makes the indexer
            // throw.
            return new Dictionary<string, object>
            {
                { RubiconParams.AP1_HELD_IND, cfgData[0] & 0x01 },
                { RubiconParams.AP1_CRACK_IND, (cfgData[0] >> 1) & 0x01 },
                { RubiconParams.AP1_MODE, (cfgData[0] >> 2) & 0x07 },
                { RubiconParams.AP1_LOCK_TIME, cfgData[1] },
                { RubiconParams.AP1_HELD_TIME, cfgData[2] },
                { RubiconParams.AP1_RDR_MODE, cfgData[3] },

                { RubiconParams.AP2_HELD_IND, cfgData[4] & 0x01 },
                { RubiconParams.AP2_CRACK_IND, (cfgData[4] >> 1) & 0x01 },
                { RubiconParams.AP2_MODE, (cfgData[4] >> 2) & 0x07 },
                { RubiconParams.AP2_LOCK_TIME, cfgData[5] },
                { RubiconParams.AP2_HELD_TIME, cfgData[6] },
                { RubiconParams.AP2_RDR_MODE, cfgData[7] },
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUPPO01 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUPPO01(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.PPO01;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // The device always gets four zero bytes; no parameter feeds this block.
            return Enumerable.Repeat<byte>(0, 4).ToList();
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // The block carries no fields, so the decoded parameter set is empty whatever cfgData
            // holds.
            return new Dictionary<string, object>();
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUPPD01 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUPPD01(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.PPD01;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Brightness at offset 0 and configuration flags at offset 1, low byte of each, the
            // offsets CreateConfigParams reads.
            return new List<byte>
            {
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.BRIGHTNESS) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xFF)
            };
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // The values are boxed as byte, not int, so consumers of this dictionary see a
            // different runtime type than the masked int values of the IBP12 and KD2 decoders.
            return new Dictionary<string, object>
            {
                { RubiconParams.BRIGHTNESS, cfgData[0] },
                { RubiconParams.CFG_FLAGS, cfgData[1] }
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUPUO03 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUPUO03(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.PUO3;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Twelve-byte block: flags at 0, a zero byte at 1, SOUND_TIME at 2-3, LEVEL_ID at 4-5,
            // USER_ID at 6-7 and four zero bytes at 8-11. The ushort fields use BitConverter's
            // host byte order, little-endian on common hardware.
            List<byte> result = new List<byte>
            {
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xFF),
                0,
            };

            // The ushort cast keeps only the low 16 bits, so a SOUND_TIME of 70000 goes out as
            // 4464.
            result.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.SOUND_TIME)));
            // LEVEL_ID is always sent with 0x6000 ORed in, so level 5 becomes 0x6005 and level 0
            // goes out as 0x6000.
            result.AddRange(BitConverter.GetBytes((ushort)(DrarerexParams.GetParamAsInt32(RubiconParams.LEVEL_ID) | 0x6000)));
            result.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.USER_ID)));

            // Trailing zero padding; CreateConfigParams stops reading at offset 7.
            result.AddRange(Enumerable.Repeat<byte>(0, 4));

            return result;
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Copied to an array because BitConverter.ToUInt16 reads from byte[]; the list needs
            // at least eight bytes or the reads throw.
            byte[] data = cfgData.ToArray();
            ushort levelId = BitConverter.ToUInt16(data, 4);
            // Only a non-zero word has 0x6000 removed: a received 0x6005 yields level 5, a zero
            // word stays 0, and the 0x6000 sent for level 0 also yields 0.
            if (levelId != 0)
            {
                levelId -= 0x6000;
            }

            // CFG_FLAGS comes back as a byte, the three 16-bit fields as ushort.
            return new Dictionary<string, object>
            {
                { RubiconParams.CFG_FLAGS, cfgData[0] },
                { RubiconParams.SOUND_TIME, BitConverter.ToUInt16(data, 2) },
                { RubiconParams.LEVEL_ID, levelId },
                { RubiconParams.USER_ID, BitConverter.ToUInt16(data, 6) }
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUPUO03R : RubiconSUPUO03
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUPUO03R(Msg message) : base(message) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.PUO3R;

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // PUO3R inherits the PUO3 getCfgData, so its block is decoded by the same static
            // method, named explicitly because static members are not inherited polymorphically.
            return RubiconSUPUO03.CreateConfigParams(cfgData);
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKIU01 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKIU01(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKIU01;

        /// <summary>
        /// Коллекция BYTE, описывающая задержки включения/выключения реле
        /// </summary>
        /// <param name="relayTableIndex">Индекс элемента таблицы реле</param>
        protected List<byte> getRelayTimesBytes(int relayTableIndex)
        {
            // Whether the relay-number parameter exists decides whether the relay table row at
            // this index is treated as present.
            string relayNumberParamName = string.Format(RubiconParams.RL_NUMBER_FMT, relayTableIndex);

            if (!DrarerexParams.ContainsParam(relayNumberParamName))
            {
                // An absent row is sent as on-delay 0xFF and off-delay 0x00; CreateConfigParams
                // reads that back as delays 255 and 0 and still assigns the row a relay number.
                return new List<byte> { 0xFF, 0x00 };
            }

            // A present row sends its on and off delays cast to byte, so values above 255 wrap,
            // 300 becoming 44.
            return new List<byte>
            {
                (byte)DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_ON_FMT, relayTableIndex)),
                (byte)DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_OFF_FMT, relayTableIndex))
            };
        }

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Rows 0 to 3 give two bytes each, eight in all: relay 0 at offsets 0-1, relay 1 at
            // 2-3 and so on, matching the i * 2 reads in CreateConfigParams.
            return Enumerable.Range(0, 4)
                .SelectMany(i => getRelayTimesBytes(i))
                .ToList();
        }

        /// <summary>
        /// Устанавливает счетчики таблиц данных конфигурации в количество заполненных элементов
        /// </summary>
        /// <param name="objParams">Экземпляр хэша, описывающего конфигурацию</param>
        /// <param name="count">Количество элементов таблицы</param>
        /// <param name="countParams">Экземпляр динамического массива строковых идентификаторов счетчиков</param>
        protected static void setTableCounts(Dictionary<string, object> objParams, int count, params string[] countParams)
        {
            // Assigns through the indexer rather than Add, so a count already present is
            // overwritten; RubiconSUSKIU06 relies on this to raise counts from 4 to 6.
            foreach (string countParamName in countParams)
            {
                objParams[countParamName] = count;
            }
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            // Relay numbers are not carried in the block; row i is always given number i + 1, so
            // rows 0-3 become relays 1-4.
            for (int i = 0; i < 4; i++)
            {
                result.Add(string.Format(RubiconParams.RL_NUMBER_FMT, i), i + 1);
                result.Add(string.Format(RubiconParams.RL_ON_FMT, i), cfgData[i * 2]);
                result.Add(string.Format(RubiconParams.RL_OFF_FMT, i), cfgData[i * 2 + 1]);
            }

            // Each of the three table counters is set to 4, the number of rows just added.
            setTableCounts(result, 4, RubiconParams.RL_NUMBER_CNT, RubiconParams.RL_ON_CNT, RubiconParams.RL_OFF_CNT);

            return result;
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKIU02 : RubiconSUSKIU01
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKIU02(Msg message) : base(message) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKIU02;

        /// <summary>
        /// Fields - "short_alarm", "break_alarm" 
        /// </summary>
        /// <param name="relayTableIndex">Индекс элемента таблицы реле для упаковки в одно байтовое значение</param>
        protected byte getRelayOptionsByte(int relayTableIndex)
        {
            string relayNumberParamName = string.Format(RubiconParams.RL_NUMBER_FMT, relayTableIndex);

            if (!DrarerexParams.ContainsParam(relayNumberParamName))
            {
                // An absent row is sent as 0, which CreateConfigParams reads back as mode 0 with
                // both alarm flags 1, because of the inversion.
                return 0;
            }
            // Packs the relay mode into the low bits, the inverted short-alarm flag into bit 2 and
            // the inverted break-alarm flag into bit 3: mode 2, short 1, break 0 gives 2 | ((~1 &
            // 1) << 2) | ((~0 & 1) << 3) = 0x0A.
            return (byte)(DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_MODE_FMT, relayTableIndex)) |
                          ((~DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_SHORT_FMT, relayTableIndex)) & 0x01) << 2) |
                          ((~DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_BREAK_FMT, relayTableIndex)) & 0x01) << 3));
        }

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Starts from the eight SKIU01 delay bytes, so the option bytes appended here land at
            // offsets 8-11.
            List<byte> cfgData = base.getCfgData();

            cfgData.AddRange(Enumerable.Range(0, 4).Select(i => getRelayOptionsByte(i)));

            return cfgData;
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Reuses the SKIU01 decoder for the delay bytes at 0-7 and the relay numbers, then
            // adds the option fields; the list must hold at least twelve bytes.
            Dictionary<string, object> result = RubiconSUSKIU01.CreateConfigParams(cfgData);

            for (int i = 0; i < 4; i++)
            {
                // Byte 8 + i holds the options of row i; 0x0A decodes to mode 0x0A & 3 = 2.
                result.Add(string.Format(RubiconParams.RL_MODE_FMT, i), cfgData[8 + i] & 0x03);
                // The inversion is undone: for 0x0A, 0x0A >> 2 = 2 and ~2 & 1 = 1 restores
                // short-alarm 1, while bit 3 gives ~1 & 1 = 0 for break-alarm.
                result.Add(string.Format(RubiconParams.RL_SHORT_FMT, i), (~(cfgData[8 + i] >> 2)) & 0x01);
                result.Add(string.Format(RubiconParams.RL_BREAK_FMT, i), (~(cfgData[8 + i] >> 3)) & 0x01);
            }

            // The three option counters join the delay counters the SKIU01 decoder already set to
            // 4.
            RubiconSUSKIU01.setTableCounts(result, 4, RubiconParams.RL_MODE_CNT, RubiconParams.RL_SHORT_CNT, RubiconParams.RL_BREAK_CNT);

            return result;
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKIU06 : RubiconSUSKIU02
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKIU06(Msg message) : base(message) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKIU06;

        /// <summary>
        /// Extends the SKIU02 block to six relays and four inputs: 0-7 delays of relays 0-3, 8-11
        /// their options, 12-13 options of relays 4-5, 14-17 input configs 1-4, 18-21 delays of
        /// relays 4-5, 22-33 a 16-bit threshold for each of relays 0-5, then a reserved tail.
        /// </summary>
        protected override List<byte> getCfgData()
        {
            List<byte> cfg = base.getCfgData();

            // Rows 4 and 5 use the same options encoding as rows 0-3 and follow them directly.
            cfg.AddRange(Enumerable.Range(4, 2).Select(i => getRelayOptionsByte(i)));
            // Inputs are numbered from 1, unlike relay rows, so Range(1, 4) names inputs 1-4; each
            // value is cast to one byte.
            cfg.AddRange(Enumerable.Range(1, 4).Select(i => (byte)DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.INPUT_CFG_FMT, i))));
            // Delays of rows 4 and 5 go after the inputs, at offsets 18-21, with the same
            // 0xFF/0x00 pair for an absent row.
            cfg.AddRange(Enumerable.Range(4, 2).SelectMany(i => getRelayTimesBytes(i)));

            for (int i = 0; i < 6; i++)
            {
                string relayNumberParamName = string.Format(RubiconParams.RL_NUMBER_FMT, i);
                // An absent row sends threshold 0. Casting to uint first turns a negative value
                // into a large one, so -1 is clamped to 0xFFFF below instead of wrapping to a
                // small number.
                uint val = (uint)(DrarerexParams.ContainsParam(relayNumberParamName) ? DrarerexParams.GetParamAsInt32(string.Format(RubiconParams.RL_THRS_FMT, i)) : 0);
                // Clamps rather than truncates: 70000 is sent as 0xFFFF, not as 70000 & 0xFFFF =
                // 4464.
                if (val > 0xFFFF)
                {
                    val = 0xFFFF;
                }
                cfg.AddRange(BitConverter.GetBytes((ushort)val));
            }

            cfg.AddRepeated<byte>(2, 0xFF);  // reserved

            return cfg;
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Relays 0-3 are decoded by the SKIU02 chain; this method adds rows 4 and 5, the six
            // thresholds and the inputs, reading offsets up to 33.
            Dictionary<string, object> result = RubiconSUSKIU02.CreateConfigParams(cfgData);

            for (int i = 0; i < 2; i++)
            {
                // Options of rows 4 and 5 sit at offsets 12 and 13, right after the options of
                // rows 0-3.
                byte relayOptionsByte = cfgData[12 + i];

                // Rows 4 and 5 get relay numbers 5 and 6, continuing the i + 1 numbering of the
                // base decoder.
                result.Add(string.Format(RubiconParams.RL_NUMBER_FMT, i + 4), i + 5);
                result.Add(string.Format(RubiconParams.RL_MODE_FMT, i + 4), (relayOptionsByte & 0x03));
                result.Add(string.Format(RubiconParams.RL_SHORT_FMT, i + 4), (~(relayOptionsByte >> 2)) & 0x01);
                result.Add(string.Format(RubiconParams.RL_BREAK_FMT, i + 4), (~(relayOptionsByte >> 3)) & 0x01);

                // Their delays come from 18-19 and 20-21, past the four input bytes at 14-17.
                result.Add(string.Format(RubiconParams.RL_ON_FMT, i + 4), cfgData[18 + i * 2]);
                result.Add(string.Format(RubiconParams.RL_OFF_FMT, i + 4), cfgData[18 + i * 2 + 1]);
            }
            // The twelve threshold bytes at 22-33 are copied out so ToUInt16 can index them from
            // 0; GetRange throws if the list is shorter than 34 bytes.
            byte[] thrs = cfgData.GetRange(22, 12).ToArray();
            for (int i = 0; i < 6; i++)
            {
                // The threshold of row i is the word at i * 2 in that slice, for rows 0-5, stored
                // as ushort.
                result.Add(string.Format(RubiconParams.RL_THRS_FMT, i), BitConverter.ToUInt16(thrs, i * 2));
            }

            for (int i = 0; i < 4; i++)
            {
                // Input i + 1 is read from offset 14 + i, so inputs 1-4 map to bytes 14-17.
                result.Add(string.Format(RubiconParams.INPUT_CFG_FMT, i + 1), cfgData[14 + i]);
            }

            // Replaces the counts of 4 left by the base decoders with 6 and adds the threshold
            // count; this works because setTableCounts assigns through the indexer.
            RubiconSUSKIU01.setTableCounts(result, 6, RubiconParams.RL_NUMBER_CNT, RubiconParams.RL_ON_CNT, RubiconParams.RL_OFF_CNT,
                RubiconParams.RL_MODE_CNT, RubiconParams.RL_SHORT_CNT, RubiconParams.RL_BREAK_CNT, RubiconParams.RL_THRS_CNT);

            return result;
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKSHS01 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKSHS01(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKSHS01;
        
        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Four train types, one byte each at offsets 0-3, low byte of each parameter.
            return new List<byte>
            {
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN3_TYPE) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN4_TYPE) & 0xFF)
            };
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new Dictionary<string, object>
            {
                    { RubiconParams.TRAIN1_TYPE, cfgData[0] },
                    { RubiconParams.TRAIN2_TYPE, cfgData[1] },
                    { RubiconParams.TRAIN3_TYPE, cfgData[2] },
                    { RubiconParams.TRAIN4_TYPE, cfgData[3] }
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKSHS02 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKSHS02(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKSHS02;

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // No configuration fields are decoded for this device; the result is empty for any
            // input.
            return new Dictionary<string, object>();
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKSHS04 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKSHS04(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKSHS04;

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Returns an empty parameter set for any input, as the SKSHS02 decoder does.
            return new Dictionary<string, object>();
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKSHS16 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKSHS16(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKSHS16;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
             // Sixteen bytes, train 1 at offset 0 through train 16 at offset 15, from parameters
             // named by the literal format train1_type to train16_type; the cast keeps the low
             // byte.
             return Enumerable.Range(1, 16)
                .Select(i => (byte)DrarerexParams.GetParamAsInt32(string.Format("train{0}_type", i))).ToList();
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Train i is read from offset i - 1, so the list must hold sixteen bytes; values are
            // boxed as byte.
            return Enumerable.Range(1, 16)
                .ToDictionary(i => string.Format("train{0}_type", i), i => (object)cfgData[i-1]);
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройсв
    /// </summary>
    class RubiconSUSKUP01 : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUSKUP01(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.SKUP;

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // EXTIG_TIME at offset 0 and flags at offset 1, low byte of each.
            return new List<byte>
            {
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.EXTIG_TIME) & 0xFF),
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xFF)
            };
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new Dictionary<string, object>
            {
                { RubiconParams.EXTIG_TIME, cfgData[0] },
                { RubiconParams.CFG_FLAGS, cfgData[1] }
            };
        }
    }

    /// <summary>
    /// Класс описывающий идентификацию подчиненных устройств
    /// </summary>
    class RubiconSUTI : RubiconSUBase
    {
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Controller;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal RubiconSUTI(Msg message) : base(message, false) { }

        /// <summary>
        /// Тип устройства
        /// </summary>
        internal override NetDevTypes SUType => NetDevTypes.TI;

        /// <summary>
        /// Low 16 bits of a parameter in BitConverter's host byte order; used for the two-byte
        /// fields FILTERS and ADCLIMITMIN.
        /// </summary>
        private byte[] getParamUShortBytes(string paramName)
        {
            return BitConverter.GetBytes((ushort)(DrarerexParams.GetParamAsInt32(paramName) & 0xFFFF));
        }

        private byte getParamByte(string paramName)
        {
            return (byte)(DrarerexParams.GetParamAsInt32(paramName) & 0xFF);
        }

        /// <summary>
        /// Turns eight bytes into a sixteen-digit uppercase hex string, then removes every A digit,
        /// so 0xA nibbles act as filler: bytes 12 3A AA AA AA AA AA AA give "123" followed by
        /// thirteen A digits, which becomes "123".
        /// </summary>
        private static string extractPhoneNumber(List<byte> raw, int startIndex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            raw.GetRange(startIndex, 8).ForEach((b) => sb.AppendFormat("{0:X2}", b));

            return sb.ToString().Replace("A", string.Empty);
        }

        /// <summary>
        /// Reads the two ACCT bytes high byte first: reversing them before ToUInt16 on a
        /// little-endian host makes bytes 12 34 yield 0x1234, formatted as four lowercase hex
        /// digits, "1234".
        /// </summary>
        private static string extractACCT(List<byte> raw, int startIndex)
        {
            ushort acct = BitConverter.ToUInt16(raw.GetRange(startIndex, 2).ToArray().Reverse().ToArray(), 0);

            return acct.ToString("x4");
        }

        /// <summary>
        /// Inverse of extractACCT: the parameter is parsed as hex, so "1234" becomes 0x1234, and
        /// the bytes are reversed to go out high byte first, 12 34, on a little-endian host.
        /// </summary>
        private List<byte> getACCTBytes()
        {
            ushort acctValue;
            // An ACCT that is not hex or exceeds four digits, such as "xyz" or "12345", is sent as
            // 0 instead of failing.
            if (!ushort.TryParse(DrarerexParams.GetParam(RubiconParams.ACCT), System.Globalization.NumberStyles.HexNumber, null, out acctValue))
            {
                acctValue = 0;
            }

           return BitConverter.GetBytes(acctValue).Reverse().ToList();
        }

        /// <summary>
        /// Коллекция данных конфигурации
        /// </summary>
        protected override List<byte> getCfgData()
        {
            // Layout as CreateConfigParams reads it: F_LEVEL 0-1, FILTERS 2-3, CNT2VAL 4,
            // ADCLIMITMIN 5-6, flags 7, CNTLIMIT 8, DELAY2DIAL 9, phone number 0 from offset 12
            // for eight bytes, ACCT 32-33; these offsets hold when each reserved gap is two bytes
            // and the phone number fills eight.
            List<byte> cfgData = new List<byte>();

            // A non-zero F_LEVEL is sent with 0x6000 added in, as LEVEL_ID is, and zero stays zero,
            // as CreateConfigParams reads it back.
            int fLevel = DrarerexParams.GetParamAsInt32(RubiconParams.F_LEVEL);
            // Level 5 goes out as 0x6005, bytes 05 60 on a little-endian host.
            cfgData.AddRange(BitConverter.GetBytes((ushort)(fLevel == 0 ? 0 : fLevel | 0x6000)));            //# Переменная - F_level
            cfgData.AddRange(getParamUShortBytes(RubiconParams.FILTERS));            //# Устанавливаемые фильтры
            cfgData.Add(getParamByte(RubiconParams.CNT2VAL));                        //# Константа для работы в режиме набирания номера
            cfgData.AddRange(getParamUShortBytes(RubiconParams.ADCLIMITMIN));        //# Порог определения параметров сети
            // CALL_MODE 1 with HANDSHAKE 1 gives 0x01 | (1 << 1) = 0x03.
            cfgData.Add((byte)(getParamByte(RubiconParams.CALL_MODE) | ((getParamByte(RubiconParams.HANDSHAKE) & 0x01) << 1)));          //# Флаги (поле FlagsMode)
            cfgData.Add(getParamByte(RubiconParams.CNTLIMIT));                       //# CntLimit - значение, до которого отсчитывать константу cnt_2_val
            cfgData.Add(getParamByte(RubiconParams.DELAY2DIAL));                     //# Задержка перед вызовом (Delay2Dial)
            cfgData.AddRepeated<byte>(2, 0);    //# Reserved
            cfgData.AddRange(Utils.GetPhoneNumberBytes(DrarerexParams.GetParam(RubiconParams.PHONENUMBER1)));                 //# Номер телефона 0
            cfgData.AddRepeated<byte>(2, 0);    //# Reserved
            // The second phone number is always eight 0xAA bytes, all filler digits, and
            // CreateConfigParams does not read it back.
            cfgData.AddRange(Enumerable.Repeat<byte>(0xAA, 8)); //# Номер телефона 1
            cfgData.AddRepeated<byte>(2, 0);    //# Reserved
            // Two bytes, high byte first, as built by getACCTBytes.
            cfgData.AddRange(getACCTBytes()); //# ACCT
            cfgData.AddRepeated<byte>(2, 0xFF); //# Reserved

            return cfgData;
        }

        /// <summary>
        /// Создает словарь параметра данных конфигурации устройства
        /// </summary>
        /// <returns>Данные конфигурации</returns>
        internal static new Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            byte[] cfgDataArray = cfgData.ToArray();
            // Bytes 0-1 hold F_LEVEL with 0x6000 added when non-zero, so 0x6005 gives 5 and 0
            // stays 0.
            ushort fLevelValue = BitConverter.ToUInt16(cfgDataArray, 0);
            if (fLevelValue != 0)
            {
                fLevelValue -= 0x6000;
            }

            // FILTERS and ADCLIMITMIN come back as ushort, single-byte fields as byte, CALL_MODE
            // and HANDSHAKE as int bits, phone number and ACCT as strings; the ACCT read needs at
            // least 34 bytes.
            return new Dictionary<string, object>
            {
                { RubiconParams.F_LEVEL, fLevelValue },                     //# Переменная - F_level
                { RubiconParams.FILTERS, BitConverter.ToUInt16(cfgDataArray, 2)},     //# Устанавливаемые фильтры
                { RubiconParams.CNT2VAL, cfgData[4] },                      //# Константа для работы в режиме набирания номера
                { RubiconParams.ADCLIMITMIN, BitConverter.ToUInt16(cfgDataArray, 5) },  //# Порог определения параметров сети

                { RubiconParams.CALL_MODE, cfgData[7] & 0x01 },             //# Call_mode based on $cfgData[7] - Флаги (поле FlagsMode)
                { RubiconParams.HANDSHAKE, (cfgData[7] >> 1) & 0x01 },      //# HandShake based on $cfgData[7] - Флаги (поле FlagsMode)

                { RubiconParams.CNTLIMIT, cfgData[8] },                     //# CntLimit - значение, до которого отсчитывать константу cnt_2_val
                { RubiconParams.DELAY2DIAL, cfgData[9] },                   //# Задержка перед вызовом (Delay2Dial)

                { RubiconParams.PHONENUMBER1, extractPhoneNumber(cfgData, 12) },       //# Номер телефона 0

                { RubiconParams.ACCT, extractACCT(cfgData, 32) },           //# ACCT
            };
        }
    }

    /// <summary>
    /// Класс описывающий узел точки доступа
    /// </summary>
    class RubiconTCOAccessPoint : RubiconTCOBase
    {
        /// <summary>
        /// Тип устройства: Точка доступа
        /// </summary>
        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Lock;

        /// <summary>
        /// User passed with the latest event whose code is 0x035E or above; a 0x035A event clears
        /// it.
        /// </summary>
        private dralaria.brivirio.module.services.User _lastAccessGrantedUser;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Сообщения</param>
        internal RubiconTCOAccessPoint(Msg message) : base(message)
        {
            _lastAccessGrantedUser = null;
        }

        /// <summary>
        /// Назначение: Точка доступа
        /// </summary>
        protected override TCUsecases Usecase => TCUsecases.ACCESS_POINT;

        /// <summary>
        /// Обработка запрошенного состояния
        /// </summary>
        /// <param name="status">Статус</param>
        internal override void ProcessStatus(RubiconStatus status)
        {
            // Marks that a status arrived, even when its code then turns out to be unknown.
            StatesReceived = true;

            // Codes defined in APStatuses are passed on as the name of their enum member.
            if (Enum.IsDefined(typeof(APStatuses), status.Code))
            {
                compareAndSendNewStates(Enum.GetName(typeof(APStatuses), status.Code));
            }
            else
            {
                // Codes outside APStatuses are only written to the trace output as four hex digits
                // and are not passed on.
                System.Diagnostics.Trace.WriteLine(string.Format("axrbc: unwnown state: {0:X4}", status.Code));
            }
        }

        /// <summary>
        /// Adjusts the prepared message by event code and always sends it at the end; a card read
        /// may also send a separate CARD_READED message to a rule.
        /// </summary>
        internal override void ProcessEvent(RubiconEvent eventRecord, RubiconTreeBase destination, Msg prepearedMessage, string param0, dralaria.brivirio.module.services.User user)
        {
            // TCO AP Access in states     
            if (eventRecord.EventCode == 0x035A || eventRecord.EventCode == 0x0369)
            {
                // 0x035A and 0x0369 are reported as ACCESS_IN; this runs before the branches
                // below, which look at these codes again.
                prepearedMessage.Action = "ACCESS_IN";
            }

            // A card read must carry exactly three custom bytes; otherwise none of the branches
            // below matches its code and the message goes out unchanged.
            if (eventRecord.EventCode == 0x030C && eventRecord.CustomData.Count == 3)
            {
                byte facilityCode = eventRecord.CustomData[2];
                // Bytes 0 and 1 form the card number low byte first: custom data 34 12 07 gives
                // card 0x1234 = 4660 and facility code 7.
                ushort cardNumber = (ushort)((eventRecord.CustomData[1] << 8) | eventRecord.CustomData[0]);

                // A blank rule id skips the CARD_READED message, but the card is still added to
                // the event message.
                string ruleCrId = DrarerexParams.GetParam(RubiconParams.TCO_AP_CR_RULE);
                if (!string.IsNullOrWhiteSpace(ruleCrId))
                {
                    // Searches the children of the enclosing RubiconPPK for the first rule whose
                    // CoreId equals the configured id; no match skips the extra message.
                    RubiconRule rule = GetParent<RubiconPPK>().FindFirstChild<RubiconRule>((r) => r.CoreId == ruleCrId, false);
                    if (rule != null)
                    {                        
                        // The extra message is addressed to the rule by its core type and id and
                        // carries the same card number and facility code.
                        Msg msg = new Msg(rule.CoreType, rule.CoreId, "CARD_READED");

                        msg.SetParam("card", cardNumber);
                        msg.SetParam("facility_code", facilityCode);
                        
                        SendMessage(msg);
                    }
                }

                prepearedMessage.SetParam("card", cardNumber);
                prepearedMessage.SetParam("facility_code", facilityCode);

                // The user is looked up by the decimal strings of facility code and card number,
                // "7" and "4660" in the example above.
                var foundUser = dralaria.brivirio.module.services.SprParser.Get().GetUserByCard(facilityCode.ToString(), cardNumber.ToString());
                if (foundUser != null)
                {
                    prepearedMessage.SetParam("param1", foundUser.Id);
                    // param0 becomes name, surname and patronymic separated by spaces and param1
                    // the user id; without a match both keep what the caller put in.
                    prepearedMessage.SetParam("param0", String.Format("{0} {1} {2}", foundUser.Name, 
                        foundUser.ExtendedParams["surname"], foundUser.ExtendedParams["patronymic"]));
                }
            }
            else if (eventRecord.EventCode >= 0x035E || eventRecord.EventCode == 0x035F || eventRecord.EventCode == 0x0369)
            {
                // Any event code from 0x035E upward stores the user passed with the event.
                _lastAccessGrantedUser = user;
            }
            else if (eventRecord.EventCode == 0x035A && _lastAccessGrantedUser != null)
            {
                // 0x035A is below 0x035E, so it reaches this branch and forgets the stored user.
                _lastAccessGrantedUser = null;
            }

            // Sent for every event, whether or not a branch above changed the message.
            SendMessage(prepearedMessage);
        }
    }
}
