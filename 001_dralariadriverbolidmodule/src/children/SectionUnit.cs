/*
 * Declares the section unit, typed UnitType.CONTROLLER with Bolid type SECTION, adding no settings
 * of its own beyond the bolid_id read by BolidUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class SectionUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_SECTION";
		internal const string BOLID_TYPE = "SECTION";

		public override string BolidType { get { return BOLID_TYPE; } }

		public SectionUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.CONTROLLER, @params) { }
	}
}
