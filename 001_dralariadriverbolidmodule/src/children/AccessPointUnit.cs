/*
 * Models an access point as a Bolid unit whose properties are read from its settings on every
 * access. It decides whether a reader belongs to it by looking for the reader's BolidId in the
 * comma-separated reader_ids setting.
 */
using System.Collections.Generic;
using System.Linq;

using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class AccessPointUnit: BolidUnit, IAccessPoint {

		internal const string INTERNAL_TYPE = "AX_BOLID_AP";
		internal const string BOLID_TYPE = "ACCESSPOINT";

		internal const string READER_IDS = "reader_ids";
		internal const string ACCESS_POINT_RIGHTS = "access_point_rights";
		internal const string ANTIPASSBACK = "antipassback";
		internal const string ANTIPASSBACK_LOCK_TIME = "antipassback_lock_time";
		internal const string IS_ZONAL_ANTIPASSBACK = "is_zonal_antipassback";

		public override string BolidType { get { return BOLID_TYPE; } }

		public int Rights { get { return this.Settings.Get(ACCESS_POINT_RIGHTS, 0); } }
		public int Antipassback { get { return this.Settings.Get(ANTIPASSBACK, 0); } }
		public int AntipassbackLockTime { get { return this.Settings.Get(ANTIPASSBACK_LOCK_TIME, 1); } }
		public bool IsZonalAntipassback { get { return this.Settings.Get(IS_ZONAL_ANTIPASSBACK, 0) > 0; } }

		/// <summary>
		/// Parsed again from settings on every enumeration. Entries that fail int.TryParse become
		/// -1, so "3, 7,x" yields 3, 7, -1, and an empty setting yields a single -1.
		/// </summary>
		public IEnumerable<int> ReaderIds {

			get {

				return this.Settings
					.Get(READER_IDS, string.Empty)
						.Split(',')
							.Select(x => int.TryParse(x, out int n) ? n : -1);
			}
		}

		public AccessPointUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, UnitType.CONTROLLER, @params) { }

		public bool HasReader(IReader reader) {

			// The cast throws InvalidCastException when the reader does not also implement
			// IBolidUnit.
			return this.ReaderIds.Contains(((IBolidUnit)reader).BolidId);
		}
	}
}
