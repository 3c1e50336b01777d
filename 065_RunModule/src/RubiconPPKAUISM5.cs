/*
 * Describes an ISM5 unit, reported as a relay, and converts its settings between named parameters
 * and a 10-byte configuration block. GetCfgData packs four relay times, two 4-bit train types, the
 * power mode with flag bits, and four currents encoded as ISM bytes. CreateConfigParams reads the
 * same layout back. A static table, built once, maps milliamps to ISM bytes so that encoding
 * reverses ismCurrentToMA.
 */
using System;
using System.Collections.Generic;
using dralaria.primitives.consts;
using DRAREREX.Misc;

namespace RunModule
{
    class RubiconPPKAUISM5 : RubiconAUBase
    {
        public override UnitType Type
        {
            get
            {
                return UnitType.Relay;
            }
        }

        /// <summary>
        /// Maps each milliamp value that ismCurrentToMA can produce to the smallest byte that
        /// decodes to it.
        /// </summary>
        static Dictionary<int, byte> _mAToCurrentSync;

        internal RubiconPPKAUISM5(Msg message)
            : base(message)
        {

        }

        static RubiconPPKAUISM5()
        {
            _mAToCurrentSync = new Dictionary<int, byte>();
            // Bytes are scanned in ascending order and only the first match is kept. For example,
            // 12 mA decodes from 0x0C (12<<0), 0x16 (6<<1) and 0x23 (3<<2), and the table stores
            // 0x0C.
            for (int i = 0; i <= Byte.MaxValue; ++i)
            {
                int currentMA = ismCurrentToMA((byte)i);
                if (!_mAToCurrentSync.ContainsKey(currentMA))
                {
                    _mAToCurrentSync[currentMA] = (byte)i;
                }
            }
        }

        private static int ismCurrentToMA(byte ismValue)
        {
            // The low nibble is the mantissa and the high nibble is the shift count. For example,
            // 0x23 gives 3 << 2 = 12 mA, and the largest result is 15 << 15.
            return (ismValue & 0xF) << (ismValue >> 4);
        }

        private static byte mAToismCurrent(int mA)
        {
            byte ismValue;
            // A current that no byte can encode returns 0, which decodes back to 0 mA. For
            // example, 17 mA is odd and so needs shift 0, but it is larger than the mantissa limit
            // of 15.
            return _mAToCurrentSync.TryGetValue(mA, out ismValue) ? ismValue : (byte)0;
        }

        internal override Protocol.AUTypes TRType
        {
            get
            {
                return Protocol.AUTypes.ISM5;
            }
        }

        internal override List<byte> GetCfgData()
        {              
            // TRAIN1_TYPE fills bits 0-3 and TRAIN2_TYPE fills bits 4-7, and any higher bits of
            // either value are dropped.
            byte tType = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xF) |
                                ((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4) & 0xF0));

            // POWER_MODE fills bits 0-1 and CFG_FLAGS keeps only its own bits 2-7, so the two
            // values never overlap.
            byte mode = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.POWER_MODE) & 0x3) |
                               (DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xFC));

            List<byte> cfgData = new List<byte>()
            {
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_OFF_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_OFF_TIME),
                tType, 
                mode,
                mAToismCurrent(DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_THRESHOLD)),
                mAToismCurrent(DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_THRESHOLD)),
                mAToismCurrent(DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_TRSH_DELTA)),
                mAToismCurrent(DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_TRSH_DELTA))
            };

            return cfgData;
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Needs at least ten bytes. CFG_FLAGS is returned with its bits in their packed
            // positions, not shifted down, and the four current values come back in milliamps.
            return new Dictionary<string, object>()
                {
                    {RubiconParams.RELAY1_ON_TIME, cfgData[0]},
                    {RubiconParams.RELAY1_OFF_TIME, cfgData[1]},
                    {RubiconParams.RELAY2_ON_TIME, cfgData[2]},
                    {RubiconParams.RELAY2_OFF_TIME, cfgData[3]},
                    {RubiconParams.TRAIN1_TYPE, cfgData[4] & 0xF},
                    {RubiconParams.TRAIN2_TYPE, (cfgData[4] >> 4) & 0xF},
                    {RubiconParams.POWER_MODE, cfgData[5] & 0x3},
                    {RubiconParams.CFG_FLAGS, cfgData[5] & 0xFC},
                    {RubiconParams.RELAY1_THRESHOLD, ismCurrentToMA(cfgData[6])},
                    {RubiconParams.RELAY2_THRESHOLD, ismCurrentToMA(cfgData[7])}, 
                    {RubiconParams.RELAY1_TRSH_DELTA, ismCurrentToMA(cfgData[8])}, 
                    {RubiconParams.RELAY2_TRSH_DELTA, ismCurrentToMA(cfgData[9])}
                };
        }
    }
}
