using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.rubezh_08.module.units {
	/// <summary>
	/// Zone access point unit; all state and settings handling comes from IxrarenUnit, this type only
	/// adds the IZoneAccessPointUnit role.
	/// </summary>
	internal class ZoneApUnit : IxrarenUnit, IZoneAccessPointUnit {
		public ZoneApUnit(string uid, string internalType, string name, UnitType type, ISettings @params, IStates states) : base(uid, internalType, name, type, @params, states) { }
	}
}
