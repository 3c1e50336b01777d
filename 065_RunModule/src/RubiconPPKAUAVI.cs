/*
 * Sensor node of type AVI whose one byte combines a 2-bit threshold in bits 1-2 with flag bits 3
 * and 7 taken from CFG_FLAGS.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUAVI : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUAVI(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.AVI; } }

        internal override List<byte> GetCfgData()
        {
            // Shift binds before & and | binds last; threshold 2 with flags 0xFF gives 0x04 | 0x88
            // = 0x8C.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.THRESHOLD) & 3) << 1 |
                DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0x88);

            return [b1];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.THRESHOLD, (cfgData[0] >> 1) & 0x3 },
                { RubiconParams.CFG_FLAGS, cfgData[0] & 0x88 }
            };
        }
    }
}
