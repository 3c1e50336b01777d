/*
 * Relay node of type ISM4 with a seven-byte configuration: on and off times for two relays, a
 * train-type byte, an isolator nibble, and a byte that mixes the 220 mode with flags.
 * CreateConfigParams reverses GetCfgData at the same offsets, so changing one means changing the
 * other.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUISM4 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Relay; } }

        internal RubiconPPKAUISM4(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ISM4; } }

        internal override List<byte> GetCfgData()
        {
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                    (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            // MODE_220 keeps bits 0-1 and CFG_FLAGS keeps bits 2-7; since & binds before |, mode 2
            // with flags 0xF0 gives 0xF2.
            var b2 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.MODE_220) & 0x3) |
                DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xfc);

            // Byte offsets 0-3 are the relay times, 4 the train types, 5 the isolator and 6 the
            // mode and flags byte.
            return [(byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_OFF_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_OFF_TIME),
                b1,
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.ISOLATOR) & 0xf),
                b2];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.RELAY1_ON_TIME, cfgData[0] },
                { RubiconParams.RELAY1_OFF_TIME, cfgData[1] },
                { RubiconParams.RELAY2_ON_TIME, cfgData[2] },
                { RubiconParams.RELAY2_OFF_TIME, cfgData[3] },
                { RubiconParams.TRAIN1_TYPE, cfgData[4] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[4] >> 4) & 0xf },
                { RubiconParams.ISOLATOR, cfgData[5] & 0xf },
                { RubiconParams.MODE_220, cfgData[6] & 0x3 },
                { RubiconParams.CFG_FLAGS, cfgData[6] & 0xfc }
            };
        }
    }
}
