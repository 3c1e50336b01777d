using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Трубач
    /// </summary>
    internal class LadogaTrubach : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaTrubach(Msg message) : base(message) { }

        /// <summary>
        /// This type code is written into the panel config slot and into bind requests.
        /// </summary>
        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.TRUBACH_RK;
    }
}
