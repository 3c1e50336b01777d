/*
 * Declares the relay unit, typed UnitType.OUTPUT with Bolid type RELAY, with no settings of its
 * own beyond the bolid_id read by BolidUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class RelayUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_RELAY";
		internal const string BOLID_TYPE = "RELAY";

		public override string BolidType { get { return BOLID_TYPE; } }

		public RelayUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.OUTPUT, @params) { }
	}
}
