/*
 * Declares the Pku relay unit, typed UnitType.OUTPUT with Bolid type RELAY. RelayUnit has the same
 * Bolid type, so only the internal type separates the two.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PkuRelayUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_PKU_RELAY";
		internal const string BOLID_TYPE = "RELAY";

		public override string BolidType { get { return BOLID_TYPE; } }

		public PkuRelayUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.OUTPUT, @params) { }
	}
}
