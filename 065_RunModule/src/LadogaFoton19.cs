/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the FOTON19_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Фотон-19
    /// </summary>
    internal class LadogaFoton19 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaFoton19(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.FOTON19_RK;
    }
}
