using DRAREREX.Misc;

using SharpUtils;

using dralaria.primitives.consts;

namespace RunModule
{
    // КА2 - Напольный Комплект Аппаратуры
    internal class RubiconKA2Train : RubiconTrainBase
    {
        /// <summary>
        /// Train units report the loop type, while the owning SU itself reports a controller.
        /// </summary>
        public override UnitType Type => UnitType.Loop;

        internal RubiconKA2Train(Msg message) : base(message) { }
    }
}
