/*
 * Sensor node of type ATI whose single configuration byte carries the fire mode in bits 0-2 and
 * the FIRE_DIFF setting in bit 7.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUATI : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUATI(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ATI; } }

        internal override List<byte> GetCfgData()
        {
            byte mode = (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.FIRE_MODE) & 0x7);
            // Bit 7 is set when FIRE_DIFF is 0, so the flag is inverted; mode 5 with FIRE_DIFF 0
            // gives 0x85.
            if (DrarerexParams.GetParamAsInt32(RubiconParams.FIRE_DIFF) == 0)
                mode |= 0x80;
            return [mode];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.FIRE_MODE, cfgData[0] & 0x7 },
                { RubiconParams.FIRE_DIFF, ~((cfgData[0] >> 7) & 0x1) & 0x1 }
            };
        }
    }
}
