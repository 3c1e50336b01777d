/*
 * Sensor node of type A2DPI whose configuration is one byte, the threshold; GetCfgData packs it
 * and CreateConfigParams reads it back.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUA2DPI : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUA2DPI(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.A2DPI; } }

        /// <summary>
        /// Only the low 8 bits of THRESHOLD are kept, so 300 (0x12C) is sent as 0x2C.
        /// </summary>
        internal override List<byte> GetCfgData() { return [(byte)(DrarerexParams.GetParamAsInt32(RubiconParams.THRESHOLD) & 0xff)]; }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.THRESHOLD, cfgData[0] }
            };
        }
    }
}
