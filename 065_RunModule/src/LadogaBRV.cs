/*
 * Defines a relay child of LadogaChildBase that adds only its unit type and the BRV_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ БрV 
    /// </summary>
    internal class LadogaBRV : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Relay; }

        public LadogaBRV(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.BRV_RK;
    }
}
