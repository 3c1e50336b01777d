/*
 * Sensor node reporting AU type ADPI with no settings: it inherits the empty GetCfgData, and
 * CreateConfigParams ignores its input and returns an empty dictionary.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUA2DPIM : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUA2DPIM(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ADPI; } }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return [];
        }
    }
}
