/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the MK1_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ МК1
    /// </summary>
    internal class LadogaMK1 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaMK1(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.MK1_RK;
    }
}
