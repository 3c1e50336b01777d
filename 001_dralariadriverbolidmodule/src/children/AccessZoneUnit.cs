/*
 * Declares the access zone unit, a BolidUnit that passes UnitType.CONTROLLER and its own internal
 * and Bolid type names to the base constructor and reads no settings of its own.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class AccessZoneUnit: BolidUnit {

		internal const string INTERNAL_TYPE = "AX_BOLID_AZ";
		internal const string BOLID_TYPE = "ACCESSZONE";
		internal const string OBTAINED = "OBTAINED";

		public override string BolidType { get { return BOLID_TYPE; } }

		public AccessZoneUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.CONTROLLER, @params) { }
	}
}
