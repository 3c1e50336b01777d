/*
 * Relay node of type ISM220 with a three-byte configuration: the on and off times of relay 1, then
 * one byte with two 4-bit train types. CreateConfigParams reads the same offsets back.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUISM220 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Relay; } }

        internal RubiconPPKAUISM220(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ISM220; } }

        internal override List<byte> GetCfgData()
        {
            // TRAIN1_TYPE fills the low nibble and TRAIN2_TYPE the high nibble; types 6 and 1 give
            // 0x16.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                    (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            // Byte order is on time, off time, train byte; CreateConfigParams depends on that
            // order.
            return [(byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_OFF_TIME),
                b1];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.RELAY1_ON_TIME, cfgData[0] },
                { RubiconParams.RELAY1_OFF_TIME, cfgData[1] },
                { RubiconParams.TRAIN1_TYPE, cfgData[2] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[2] >> 4) & 0xf }
            };
        }
    }
}
