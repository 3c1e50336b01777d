/*
 * Defines a relay child of LadogaChildBase that adds only its unit type and the GRAN_RK binding
 * and configuration code.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    internal class LadogaGran : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Relay; }

        public LadogaGran(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.GRAN_RK;
    }
}
