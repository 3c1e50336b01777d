/*
 * Defines a sensor child of LadogaChildBase that adds only its unit type and the PIRON_S2_RK code,
 * which binding requests and the parent's slot configuration carry.
 */
using System;

using DRAREREX.Misc;

using SharpUtils;

using dralaria.primitives.consts;

namespace RunModule
{
    /// <summary>
    /// ТУ Пирон S2
    /// </summary>
    internal class LadogaPironS2 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaPironS2(Msg message) : base(message) { }

        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.PIRON_S2_RK;
    }
}
