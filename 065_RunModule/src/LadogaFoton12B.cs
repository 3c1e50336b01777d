/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the FOTON12B_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Фотон-12Б
    /// </summary>
    internal class LadogaFoton12B : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaFoton12B(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.FOTON12B_RK;
    }
}
