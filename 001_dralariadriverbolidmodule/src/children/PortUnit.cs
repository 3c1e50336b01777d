/*
 * Declares the port unit, typed UnitType.Group. Without a BolidType override it reports the empty
 * string from BolidUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PortUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_PORT";

		public PortUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.Group, @params) { }
	}
}
