/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the KTC_RK code used
 * for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ КТЦ
    /// </summary>
    internal class LadogaKTC : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaKTC(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.KTC_RK;
    }
}
