/*
 * Base for the Bolid unit classes. It adds BolidId, read from the bolid_id setting with -1 passed
 * as the default, and a BolidType that stays an empty string unless a subclass overrides it.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.poco;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public abstract class BolidUnit: IxrarenUnit, IBolidUnit {

		internal const string BOLID_ID = "bolid_id";

		public int BolidId { get { return this.Settings.Get(BOLID_ID, -1); } }

		public virtual string BolidType { get { return string.Empty; } }

		public BolidUnit(string uid, string internalType, string name, UnitType type, ISettings @params)
			: base(uid, internalType, name, type, @params) { }
	}
}
