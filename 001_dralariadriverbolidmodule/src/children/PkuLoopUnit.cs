/*
 * Declares the Pku loop unit, typed UnitType.INPUT. Its Bolid type LOOP matches LoopUnit, so code
 * that must tell them apart has to use the internal type.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PkuLoopUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_PKU_LOOP";
		internal const string BOLID_TYPE = "LOOP";

		public override string BolidType { get { return BOLID_TYPE; } }

		public PkuLoopUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.INPUT, @params) { }
	}
}
