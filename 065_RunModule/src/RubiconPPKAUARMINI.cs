/*
 * Sensor node of type ARMINI whose configuration is one byte with two train types, the first in
 * the low nibble and the second in the high nibble. CreateConfigParams splits the byte back into
 * the two types.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUARMINI : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUARMINI(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ARMINI; } }

        internal override List<byte> GetCfgData()
        {
            // With types 1 and 10 the byte is 0xA1; anything above 15 keeps only its low four
            // bits.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf) |
                    (DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN2_TYPE) << 4 & 0xf0));

            return [b1];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.TRAIN1_TYPE, cfgData[0] & 0xf },
                { RubiconParams.TRAIN2_TYPE, (cfgData[0] >> 4) & 0xf }
            };
        }
    }
}
