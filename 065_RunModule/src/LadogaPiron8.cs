/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the PIRON8_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Пирон-8
    /// </summary>
    internal class LadogaPiron8 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaPiron8(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PIRON8_RK;
    }
}
