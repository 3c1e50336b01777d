/*
 * Relay node of type ISM1 with a six-byte configuration: on and off times for two relays, a byte
 * with two train types in nibbles, and an isolator nibble. CreateConfigParams reads the same
 * offsets back. RubiconPPKAUISM2 inherits this layout.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUISM1 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Relay; } }

        internal RubiconPPKAUISM1(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ISM1; } }

        internal override List<byte> GetCfgData()
        {
            // Train types 4 and 2 pack to 0x24, the fifth byte of the configuration.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                    (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            // The relay times are narrowed to a byte by the cast, so each time must fit in 0-255
            // to go through unchanged.
            return [(byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_OFF_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_OFF_TIME),
                b1,
                (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.ISOLATOR) & 0xf)];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // cfgData must hold at least six bytes; a shorter list makes the indexer throw.
            return new()
            {
                { RubiconParams.RELAY1_ON_TIME, cfgData[0] },
                { RubiconParams.RELAY1_OFF_TIME, cfgData[1] },
                { RubiconParams.RELAY2_ON_TIME, cfgData[2] },
                { RubiconParams.RELAY2_OFF_TIME, cfgData[3] },
                { RubiconParams.TRAIN1_TYPE, cfgData[4] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[4] >> 4) & 0xf },
                { RubiconParams.ISOLATOR, cfgData[5] & 0xf }
            };
        }
    }
}
