/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the PIRON5_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Пирон-5
    /// </summary>
    internal class LadogaPiron5 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaPiron5(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PIRON5_RK;
    }
}
