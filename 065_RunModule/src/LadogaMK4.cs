/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the MK4_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ МК-4
    /// </summary>
    internal class LadogaMK4 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaMK4(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.MK4_RK;
    }
}
