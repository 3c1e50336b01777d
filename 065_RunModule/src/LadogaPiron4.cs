/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the PIRON4_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Пирон-4
    /// </summary>
    internal class LadogaPiron4 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaPiron4(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PIRON4_RK;
    }
}
