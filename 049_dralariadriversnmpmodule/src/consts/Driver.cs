/*
 * Constants for the SNMP driver: its identity, the logging EventId, and the string keys used for
 * events, settings, services and states. Params groups its keys by settings section: global
 * connection, v1/v2 communities, v3 credentials, and config download options.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.snmp.module.consts {
    internal static class Driver {
        /// <summary>
        /// An interpolated constant with no holes, so its value is the literal
        /// "SNMP/Generic-protocols/loader". It repeats MODEL and BRAND as text, so changing either
        /// one will not update this key.
        /// </summary>
        internal const string LOADER_CACHE_KEY = $"SNMP/Generic-protocols/loader";
        internal const string BRAND = "Generic-protocols";

        internal const string MODEL = "SNMP";

        internal const string VERSION = "1.0.0";

        internal const string ASM = "dralaria.driver.snmp";
        internal const string INTERNAL_TYPE = "AX_SNMP_AGENT";

        /// <summary>
        /// Returns a new EventId with id 137 and name "SNMP" on each access.
        /// </summary>
        internal static EventId LogId => new EventId(137, Driver.MODEL);

        /// <summary>
        /// Returns a new array on each access, so a caller that changes it does not affect any
        /// other caller.
        /// </summary>
        internal static char[] SpecSymbols => new char[] { '<', '>' };

        internal static class Events {
            /// <summary>
            /// These values equal their identifiers and match the States values below, but the two
            /// classes are separate.
            /// </summary>
            internal const string CONNECTED = nameof(CONNECTED);
            internal const string DISCONNECTED = nameof(DISCONNECTED);
            internal const string ERROR = nameof(ERROR);
        }

        internal static class Params {
            //global settings
            internal const string IP_ADDRESS = "ip_address";
            internal const string POLLING_PORT = "polling_port";

            /// <summary>
            /// This is the settings key "version", distinct from the driver's own VERSION constant
            /// "1.0.0".
            /// </summary>
            internal const string VERSION = "version";

            //v1v2 settings
            internal const string SNMP_V1V2_SETTINGS = "snmp_v1v2_settings";
            internal const string PUBLIC_COMMUNITY = "public_community";
            internal const string PRIVATE_COMMUNITY = "private_community";

            //v3 settings
            internal const string SNMP_V3_SETTINGS = "snmp_v3_settings";

            internal const string USERNAME = "username";
            internal const string AUTHENTICATION_TYPE = "authentication_type";
            /// <summary>
            /// The constant names differ from their stored keys: the authentication key is read
            /// from "password" and the encryption key from "encryption_password".
            /// </summary>
            internal const string AUTHENTICATION_KEY = "password";
            internal const string ENCRYPTION_TYPE = "encryption_type";
            internal const string ENCRYPTION_KEY = "encryption_password";

            //download config settings
            internal const string DOWNLOAD_CONFIG_SETTINGS = "download_config_settings";
            internal const string SEED = "seed";
            internal const string MIB_DIRECTORY = "mib_directory";
            internal const string VARIABLES_LIMIT = "variables_limit";
            internal const string LOAD_MIBS = "load_mibs";
            internal const string RESUME_FROM_LAST = "resume_from_last";
            internal const string NAMED_OIDS = "named_oids";
        }

        internal static class Services {

            /// <summary>
            /// Service names, one for each SNMP protocol version.
            /// </summary>
            internal const string API_V1 = "api_v1";
            internal const string API_V2 = "api_v2";
            internal const string API_V3 = "api_v3";
        }
        internal static class States {
            internal const string CONNECTED = nameof(CONNECTED);
            internal const string DISCONNECTED = nameof(DISCONNECTED);
        }
    }
}
