/*
 * Declares the section group unit, a BolidUnit typed UnitType.CONTROLLER_GROUP with Bolid type
 * SECTIONGROUP that reads no settings beyond the bolid_id read by BolidUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class GroupSectionUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_GROUP_SECTION";
		internal const string BOLID_TYPE = "SECTIONGROUP";

		public override string BolidType { get { return BOLID_TYPE; } }

		public GroupSectionUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.CONTROLLER_GROUP, @params) { }
	}
}
