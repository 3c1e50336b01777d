/*
 * Holds the driver's identity strings, its logging event id, a default date, and the names of its
 * settings, events and states.
 */
using dralaria.primitives.consts;

namespace dralaria.driver.bolid.module.consts {

	internal static class Driver {

		public const string BRAND = "Bolid";
		public const string MODEL = "SOAP Web-service";
		public const string VERSION = "1.0.0";

		public const string ASM = "dralaria.driver.bolid";
		public const string INTERNAL_TYPE = "AX_BOLID_ROOT";

		/// <summary>
		/// A new EventId struct is built on each read. EventId equality compares only the numeric
		/// id, so separate copies still compare equal.
		/// </summary>
		internal static Microsoft.Extensions.Logging.EventId LogId { get { return new(124, "bolid.soap"); } }

		/// <summary>
		/// The DateTime is created with Unspecified kind, which ToUniversalTime treats as local
		/// time. The result is therefore shifted by the machine's UTC offset and matches the Unix
		/// epoch only on a machine set to UTC.
		/// </summary>
		internal static System.DateTime DefaultDate { get { return new System.DateTime(1970, 01, 01).ToUniversalTime(); } }

		internal static class AdditionalParams {

			internal const string EXTERNAL_ID = "external_id";
			internal const string PERSON_STATUS = "bolid_person_status";
			
		}

		internal static class Events {

			internal const string CONNECTED = "CONNECTED";
			internal const string DISCONNECTED = "DISCONNECTED";
			internal const string ERROR = "ERROR";
		}

		internal static class Params {

			internal const string IP_ADDRESS = "ip_address";
			internal const string PORT = "port";
			internal const string LOGIN = "login";
			internal const string PASSWORD = "password";
			internal const string CARD_FORMAT = "card_format";
			internal const string NUMBER = "number";
		}

		internal static class States {

			internal const string CONNECTED = "CONNECTED";
			internal const string DISCONNECTED = "DISCONNECTED";
		}
	}
}
