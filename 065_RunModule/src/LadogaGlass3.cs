/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the GLASS_3_RK code
 * used for binding and slot configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// TУ Glass-3
    /// </summary>
    internal class LadogaGlass3 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaGlass3(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.GLASS_3_RK;
    }
}
