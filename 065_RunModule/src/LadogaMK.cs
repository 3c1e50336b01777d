/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the MK_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ МК
    /// </summary>
    internal class LadogaMK : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaMK(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.MK_RK;
    }
}
