/*
 * Base for both reader units. It fixes UnitType.READER and Bolid type READER, so subclasses supply
 * only the internal type.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public abstract class Reader: BolidUnit, IReader {

		internal const string BOLID_TYPE = "READER";

		internal const string ACCESS_POINT_ID = "access_point_id";
		internal const string DIRECTION = "direction";
		internal const string ALL_SECTION_GROUPS = "all_section_groups";
		internal const string ALL_SECTIONS = "all_sections";

		public override string BolidType { get { return BOLID_TYPE; } }

		/// <summary>
		/// AccessPointId and Direction pass 0 as the default when they read their settings.
		/// </summary>
		public int AccessPointId { get { return this.Settings.Get(ACCESS_POINT_ID, 0); } }
		public int Direction { get { return this.Settings.Get(DIRECTION, 0); } }
		/// <summary>
		/// Both flags read true only for a stored value above zero, so 0, a negative number or the
		/// 0 default all give false.
		/// </summary>
		public bool IsAllSections { get { return this.Settings.Get(ALL_SECTIONS, 0) > 0; } }
		public bool IsAllSectionGroups { get { return this.Settings.Get(ALL_SECTION_GROUPS, 0) > 0; } }

		public Reader(string uid, string internalType, string name, ISettings @params)
			: base(uid, internalType, name, UnitType.READER, @params) { }
	}
}
