/*
 * Defines a controller-type child of LadogaChildBase that adds only its unit type and the PD_RK
 * code used for binding and configuration.
 */
using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ ПД
    /// </summary>
    internal class LadogaPD : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Controller; }

        public LadogaPD(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PD_RK;
    }
}
