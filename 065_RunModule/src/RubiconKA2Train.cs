using DRAREREX.Misc;

using SharpUtils;

using static dralaria.primitives.consts;

namespace RunModule
{
    // КА2 - Напольный Комплект Аппаратуры
    internal class RubiconKA2Train : RubiconTrainBase
    {
        /// <summary>
        /// Train units report the ka2 type, while the owning SU itself reports st.
        /// </summary>
        public override UnitType Type => UnitType.ka2;

        internal RubiconKA2Train(Msg message) : base(message) { }
    }
}
