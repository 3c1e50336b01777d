/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the MK2_RK binding
 * and configuration code.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    internal class LadogaMK2 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaMK2(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.MK2_RK;
    }
}
