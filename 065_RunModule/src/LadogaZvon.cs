using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Звон
    /// </summary>
    internal class LadogaZvon : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaZvon(Msg message) : base(message) { }

        /// <summary>
        /// This type code is written into the panel config slot and into bind requests.
        /// </summary>
        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.ZVON_RK;
    }
}
