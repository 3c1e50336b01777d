/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the IPR_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ ИПР
    /// </summary>
    internal class LadogaIPR : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaIPR(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.IPR_RK;
    }
}
