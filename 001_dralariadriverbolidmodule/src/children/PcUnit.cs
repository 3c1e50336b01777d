/*
 * Declares the PC unit, typed UnitType.DEVICE. It does not override BolidType, so it reports the
 * empty string inherited from BolidUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PcUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_PC";

		internal const string IP_ADDRESS = "ip_address";

		public PcUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.DEVICE, @params) { }
	}
}
