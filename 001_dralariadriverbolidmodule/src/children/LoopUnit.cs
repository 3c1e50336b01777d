/*
 * Declares the loop unit, typed UnitType.INPUT with Bolid type LOOP. PkuLoopUnit shares that Bolid
 * type, so only the internal type tells the two apart.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class LoopUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_LOOP";
		internal const string BOLID_TYPE = "LOOP";

		public override string BolidType { get { return BOLID_TYPE; } }

		public LoopUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.INPUT, @params) { }
	}
}
