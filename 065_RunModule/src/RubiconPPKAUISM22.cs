/*
 * Relay node reporting AU type A2ISM2 whose configuration is four bytes: the on and off times of
 * relay 1 followed by those of relay 2. It has no train or isolator fields.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUISM22 : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Relay; } }

        internal RubiconPPKAUISM22(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.A2ISM2; } }

        internal override List<byte> GetCfgData()
        {
            // Each time is narrowed to one byte by the cast, so a value above 255 will not come
            // back unchanged through CreateConfigParams.
            return [(byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY1_OFF_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_ON_TIME),
                (byte)DrarerexParams.GetParamAsInt32(RubiconParams.RELAY2_OFF_TIME)];
        }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            // Needs at least four bytes; the relay times are stored as bytes, not ints.
            return new()
            {
                { RubiconParams.RELAY1_ON_TIME, cfgData[0] },
                { RubiconParams.RELAY1_OFF_TIME, cfgData[1] },
                { RubiconParams.RELAY2_ON_TIME, cfgData[2] },
                { RubiconParams.RELAY2_OFF_TIME, cfgData[3] }
            };
        }
    }
}
