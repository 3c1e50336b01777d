/*
 * Sensor node of type IRS whose single configuration byte holds a 4-bit threshold in bits 0-3 and
 * the LED_OFF flag in bit 4.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUIRS : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUIRS(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.IRS; } }

        internal override List<byte> GetCfgData()
        {
            // The << binds before |, so LED_OFF lands in bit 4; threshold 7 with LED_OFF 1 gives
            // 0x17.
            var b1 = (byte)((DrarerexParams.GetParamAsInt32(RubiconParams.THRESHOLD) & 0xf) |
                (DrarerexParams.GetParamAsInt32(RubiconParams.LED_OFF) & 0x1) << 4);

            return [b1];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.THRESHOLD, cfgData[0] & 0xf },
                { RubiconParams.LED_OFF, (cfgData[0] >> 4) & 0x1 }
            };
        }
    }
}
