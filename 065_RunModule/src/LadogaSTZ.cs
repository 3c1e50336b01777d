using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ СТЗ
    /// </summary>
    internal class LadogaSTZ : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Controller; }

        public LadogaSTZ(Msg message) : base(message) { }

        /// <summary>
        /// This type code is written into the config slot and into bind requests.
        /// </summary>
        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.STZ_RK;
    }
}
