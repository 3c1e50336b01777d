/*
 * Lower-case, underscore-separated setting names, grouped in regions by the kind of object they
 * set up: driver, port, PULT, reader, access point, ACS and link setups, followed by an ungrouped
 * run. Consts spells many of the same ideas in upper case without separators, while these keys
 * keep underscores. So ANTIPASSBACK here is antipassback and PARDON_TIME is pardon_time.
 */
namespace RunModule
{
    internal static class Params
    {
        internal const string INITIAL_STATE = "initial_state";

        #region Driver Setup
        internal const string CORE_LOCAL_PATH = "core_local_path";
        internal const string MODULE_ALG = "module_alg";
        internal const string ADDRESS = "address";
        internal const string CORE_IP = "core_ip";
        internal const string COMMAND_PORT = "command_port";
        internal const string EVENT_IP = "event_ip";
        internal const string EVENT_PORT = "event_port";
        internal const string ACS_DYNAMIC = "acs_dynamic";
        #endregion Driver Setup

        #region Port Setup
        internal const string PRIORITY = "priority";
        internal const string BAUD = "baud";
        #endregion Port Setup

        #region Pult, Zone, AL Rule, Partition, Group Setup
        internal const string CTYPE = "ctype";
        internal const string PTYPE = "ptype";
        #endregion Pult, Zone, AL Rule, Partition, Group Setup

        #region Pult, Input, Relay, Reader Setup
        internal const string ACTIVE = "active";
        #endregion Pult, Input, Relay, Reader Setup

        #region Reader Setup
        internal const string ZONE_IN = "zone_in";
        internal const string ZONE_OUT = "zone_out";
        internal const string AP_TYPE = "ap_type";
        #endregion Reader Setup

        #region AccessPoint Setup
        internal const string COMMAND = "command";
        internal const string MASK = "mask";
        internal const string TIME = "time";
        internal const string DELAY = "delay";
        #endregion AccessPoint Setup

        #region Pult Setup
        /// <summary>
        /// The member names are shorter than their values: AUTHORITY_PASS holds authority_password
        /// and PROGRAM_PASS holds program_password.
        /// </summary>
        internal const string AUTHORITY_PASS = "authority_password";
        internal const string PROGRAM_PASS = "program_password";
        #endregion Pult Setup

        #region ACS Setup
        internal const string ASSIGN = "assign";
        internal const string TRANSLATED_EVENTS = "translated_events";
        internal const string MULTISTATE = "multistate";
        internal const string EMULATE_DOORS = "emulate_doors";
        internal const string ANTIPASSBACK = "antipassback";
        internal const string PARDON_TIME = "pardon_time";
        internal const string CONFIRM_ID = "confirm_id";
        internal const string CONFIRM_ID2 = "confirm_id2";
        /// <summary>
        /// ex_flags and the upper-case FLAGS key in Consts are different strings.
        /// </summary>
        internal const string EX_FLAGS = "ex_flags";
        #endregion ACS Setup

        #region AccessLevelLink, TimezoneLink Setup
        /// <summary>
        /// TYPE here and TABLE_TYPE further down both hold type, so the two names produce the same
        /// key and cannot be told apart by value.
        /// </summary>
        internal const string TYPE = "type";
        internal const string VERSION = "version";
        #endregion AccessLevelLink, TimezoneLink Setup

        /// <summary>
        /// From here on, the keys are not grouped in any region.
        /// </summary>
        internal const string INPUT_ID = "input_id";
        internal const string INPUT_TYPE = "input_type";
        internal const string RELAY_ID = "relay_id";
        internal const string RELAY_TYPE = "relay_type";
        internal const string READER_ID = "reader_id";
        internal const string READER_TYPE = "reader_type";
        internal const string TYPE_SHLEIF = "type_shleif";
        internal const string SECURE = "secure";
        internal const string AUTOFILL = "autofill";
        internal const string CFG_STATUS = "cfg_status";
        internal const string KEYS_STATUS = "keys_status";
        internal const string REFRESH_ECHO = "refresh_echo";
        internal const string TABLE_TYPE = "type";
        internal const string TABLE_ID = "id";
        internal const string FAKE_OFFLINE = "fake_offline";
        internal const string CARD_READER = "card_reader";
        /// <summary>
        /// The value has no trailing 0, so AUTO_ACCESS0 yields auto_access.
        /// </summary>
        internal const string AUTO_ACCESS0 = "auto_access";
        internal const string ACCESS_BYTE = "access_byte";
        /// <summary>
        /// The ASCFMT_ prefix appears only in the member names; the values are just child_type and
        /// format.
        /// </summary>
        internal const string ASCFMT_CHILD_TYPE = "child_type";
        internal const string ASCFMT_FORMAT = "format";
    }
}
