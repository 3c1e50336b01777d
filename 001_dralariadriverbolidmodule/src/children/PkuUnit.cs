/*
 * Declares the Pku unit, typed UnitType.DEVICE with Bolid type DEVICE. DeviceUnit uses the same
 * pair, so only the internal type separates the two.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PkuUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_PKU";
		internal const string BOLID_TYPE = "DEVICE";

		public override string BolidType { get { return BOLID_TYPE; } }

		public PkuUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.DEVICE, @params) { }
	}
}
