/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the FOTON_SH2_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Фотон-Ш2
    /// </summary>
    internal class LadogaFotonSH2 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaFotonSH2(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.FOTON_SH2_RK;
    }
}
