/*
 * Sensor node reporting AU type A2RPI whose configuration is one byte with the isolator value in
 * its low nibble; CreateConfigParams reads that nibble back.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUIR : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUIR(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.A2RPI; } }

        /// <summary>
        /// An isolator value of 17 keeps only its low four bits and is sent as 1.
        /// </summary>
        internal override List<byte> GetCfgData() { return [(byte)(DrarerexParams.GetParamAsInt32(RubiconParams.ISOLATOR) & 0xf)]; }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.ISOLATOR, cfgData[0] & 0xf }
            };
        }
    }
}
