/*
 * Sensor node of type AR5 whose configuration is four bytes: five 4-bit train types, a 3-bit
 * isolator value, and a trailing zero byte. CreateConfigParams unpacks them in the same bit
 * positions.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUAR5 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUAR5(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.AR5; } }

        internal override List<byte> GetCfgData()
        {
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                    (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            var b2 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN3_TYPE) & 0xf) |
                (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN4_TYPE) << 4 & 0xf0));

            // TRAIN5_TYPE goes into bits 0-3 and ISOLATOR into bits 5-7, leaving bit 4 clear; type
            // 2 with isolator 3 gives 0x62.
            var b3 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN5_TYPE) & 0xf) |
                (DrarerexParams.GetParamAsInt32(RubiconParams.ISOLATOR) << 5 & 0xe0));

            // The fourth byte is always zero and is not read back by CreateConfigParams.
            return [b1, b2, b3, 0];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.TRAIN1_TYPE, cfgData[0] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[0] >> 4) & 0xf },
                { RubiconParams.TRAIN3_TYPE, cfgData[1] & 0xf },
                { RubiconParams.TRAIN4_TYPE, (cfgData[1] >> 4) & 0xf },
                { RubiconParams.TRAIN5_TYPE, cfgData[2] & 0xf },
                { RubiconParams.ISOLATOR, (cfgData[2] >> 5) & 0x7 },
            };
        }
    }
}
