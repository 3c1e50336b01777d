/*
 * Describes a perimeter-fence unit whose kind is fixed by constants rather than by callers.
 */
namespace dralaria.driver.bolid.module.children
{
    public sealed class PerimeterFenceUnit : BolidUnit
    {
        internal const string INTERNAL_TYPE = "AX_BOLID_PERIMETER_FENCE";
        internal const string BOLID_TYPE = "LOOP";

        /// <summary>
        /// Тип модели устройства
        /// </summary>
        public override string BolidType
        {
            // Every instance reports the same constant.
            get { return BOLID_TYPE; }
        }

        /// <summary>
        /// Forwards INTERNAL_TYPE and PERIMETER_FENCE to the base, so callers give only uid, name
        /// and optional settings.
        /// </summary>
        public PerimeterFenceUnit(string uid, string name, dralaria.primitives.poco.interfaces.ISettings? @params) :
            base(uid, INTERNAL_TYPE, name, dralaria.primitives.consts.UnitType.PERIMETER_FENCE, @params)
        {
        }
    }
}
