/*
 * Sensor node of type AR1 whose configuration is a single byte holding one train type in its low
 * nibble; CreateConfigParams reads that nibble back.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUAR1 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUAR1(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.AR1; } }

        /// <summary>
        /// Values above 15 lose their upper bits, so 18 is sent as 2.
        /// </summary>
        internal override List<byte> GetCfgData() { return [(byte)(DrarerexParams.GetParamAsInt32(RubiconParams.TRAIN1_TYPE) & 0xf)]; }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return new()
            {
                { RubiconParams.TRAIN1_TYPE, cfgData[0] & 0xf }
            };
        }
    }
}
