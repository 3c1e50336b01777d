using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ Трубач Т
    /// </summary>
    internal class LadogaTrubachT : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Sensor; }

        public LadogaTrubachT(Msg message) : base(message) { }

        /// <summary>
        /// This type code is written into the panel config slot and into bind requests.
        /// </summary>
        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.TRUBACH_T_RK;
    }
}
