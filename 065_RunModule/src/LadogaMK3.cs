/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the MK3_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ МК3
    /// </summary>
    internal class LadogaMK3 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaMK3(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.MK3_RK;
    }
}
