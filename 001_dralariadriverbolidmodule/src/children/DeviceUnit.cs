/*
 * Declares the device unit, typed UnitType.DEVICE with Bolid type DEVICE. PkuUnit reports the same
 * Bolid type under a different internal type.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class DeviceUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_DEVICE";
		internal const string BOLID_TYPE = "DEVICE";

		public override string BolidType { get { return BOLID_TYPE; } }

		public DeviceUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.DEVICE, @params) { }
	}
}
