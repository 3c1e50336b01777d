/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the PIRON8B_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Пирон-8Б
    /// </summary>
    internal class LadogaPiron8B : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaPiron8B(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PIRON8B_RK;
    }
}
