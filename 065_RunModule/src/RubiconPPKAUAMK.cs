/*
 * Sensor node of type AMK whose configuration is one fixed zero byte that carries no parameters,
 * so CreateConfigParams returns an empty dictionary.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUAMK : RubiconAUBase
    {
        public override UnitType Type { get { return UnitType.Sensor; } }

        internal RubiconPPKAUAMK(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.AMK; } }

        internal override List<byte> GetCfgData() { return [0]; }

        internal static Dictionary<string, object> CreateConfigParams(List<byte> cfgData)
        {
            return [];
        }
    }
}
