using dralaria.primitives.consts;

using DRAREREX.Misc;

namespace RunModule
{
    /// <summary>
    /// ТУ СТЗ1
    /// </summary>
    internal class LadogaSTZ1 : LadogaChildBase
    {
        public override UnitType Type { get => UnitType.Controller; }

        public LadogaSTZ1(Msg message) : base(message) { }

        /// <summary>
        /// This type code is written into the panel config slot and into bind requests.
        /// </summary>
        internal override Protocol.LadogaDevTypes TRType => Protocol.LadogaDevTypes.STZ1_RK;
    }
}
