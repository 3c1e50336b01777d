/*
 * Relay node that reuses the ISM1 configuration layout and packing unchanged, and only reports AU
 * type ISM2.
 */
using dralaria.primitives.consts;

namespace RunModule
{
    internal class RubiconPPKAUISM2 : RubiconPPKAUISM1
    {
        public override UnitType Type { get { return UnitType.Relay; } }

        internal RubiconPPKAUISM2(DRAREREX.Misc.Msg message) : base(message) { }

        internal override Protocol.AUTypes TRType { get { return Protocol.AUTypes.ISM2; } }
    }
}
