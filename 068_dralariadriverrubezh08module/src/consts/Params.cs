/*
 * Holds only compile-time string constants, grouped into nested static classes: three top-level
 * settings keys, Bcp settings and their field keys, common object fields, instruction, right and
 * script keys, per-device Su settings, and Tco settings with per-kind Tco field keys. No member
 * has behavior or mutable state, so callers share nothing at run time and there is no call order
 * to keep. Most values are fixed lowercase key texts. The Train, TrainAnalog and TrainType classes
 * instead hold composite format strings with one {0} slot that must be filled before the text is a
 * usable key. Because each member is const, the compiler copies its value into every place that
 * reads it, so editing a value changes the key text at every use, while renaming a member leaves
 * the text unchanged.
 */
using System;


namespace dralaria.driver.rubezh_08.module.consts {
    /// <summary>
    /// Static container, so it can never be instantiated; all access goes through Params.X or
    /// Params.Group.X. Several nested names repeat at different depths (Common, Su,
    /// ETHERNET_SETTINGS, BAUD_RATE). C# lookup picks the innermost match, so code written inside
    /// Params.Bcp that says Common or Su gets Bcp.Common or Bcp.Su, not the top-level classes of
    /// the same name.
    /// </summary>
    internal static class Params {
        /// <summary>
        /// Value is "ethernet_settings", which is not the same as Bcp.ETHERNET_SETTINGS
        /// ("bcp_ethernet_settings"). Inside Bcp the bare name ETHERNET_SETTINGS binds to the Bcp
        /// member, so code there must write Params.ETHERNET_SETTINGS to reach this one.
        /// </summary>
        internal const String ETHERNET_SETTINGS = "ethernet_settings";
        internal const String SERIAL_SETTINGS = "serial_settings";
        /// <summary>
        /// The text does not share the "_settings" pairing used by the two keys above with any
        /// nested class here; it stands on its own.
        /// </summary>
        internal const String UPLOADED_SETTINGS = "uploaded_settings";


        /// <summary>
        /// Declared without static, unlike every sibling group, but it holds only consts, so
        /// Params.Action.YEAR is read the same way. Because of the using System directive,
        /// System.Action is also in scope. Inside Params the nested Action wins name lookup, so
        /// code placed in Params that needs the delegate type must write System.Action.
        /// </summary>
        internal class Action {
            /// <summary>
            /// Date and time parts are split into separate keys, one per field, rather than one
            /// combined timestamp key.
            /// </summary>
            internal const String YEAR = "year";
            internal const String MONTH = "month";
            internal const String DAY = "day";
            /// <summary>
            /// The set stops at minutes; there is no key for seconds here.
            /// </summary>
            internal const String HOURS = "hours";
            internal const String MINUTES = "minutes";
            /// <summary>
            /// The only key in this group that is not a calendar or clock field; its text suggests
            /// a flag rather than a number, but the value type is not fixed by this code.
            /// </summary>
            internal const String IS_UTC = "is_utc";
        }

        internal static class Bcp {
            /// <summary>
            /// The field keys for this group, in Bcp.Access, use the prefix "bcp_access_data_"
            /// rather than "bcp_access_", so the group key and its field keys do not share a common
            /// prefix beyond "bcp_access_".
            /// </summary>
            internal const String ACCESS_SETTINGS = "bcp_access_settings";
            internal const String PRINTER_SETTINGS = "bcp_printer_settings";
            internal const String PC_SETTINGS = "bcp_pc_settings";
            /// <summary>
            /// The member name says SU_LINES, but the text is "bcp_rnet_settings". Its field keys
            /// in Bcp.Su all begin with "bcp_rnet_", so the value, not the member name, links them.
            /// </summary>
            internal const String SU_LINES_SETTINGS = "bcp_rnet_settings";
            /// <summary>
            /// Not the same as the top-level Params.ETHERNET_SETTINGS. Field keys for this group
            /// are in Bcp.Ethernet and begin with "bcp_ethernet_".
            /// </summary>
            internal const String ETHERNET_SETTINGS = "bcp_ethernet_settings";
            /// <summary>
            /// Field keys for this group are in Bcp.User and begin with "bcp_user_id_record_",
            /// which is this value minus the trailing "settings".
            /// </summary>
            internal const String USER_SETTINGS = "bcp_user_id_record_settings";
            internal const String EXTRA_SETTINGS = "bcp_extra_settings";
            /// <summary>
            /// The only field key for this group, in Bcp.ForcingPinCode, is
            /// "bcp_forcing_pin_code_pin_code": this value with "settings" swapped for "pin_code".
            /// </summary>
            internal const String FORCING_PIN_CODE_SETTINGS = "bcp_forcing_pin_code_settings";
            internal const String COMMON_SETTINGS = "bcp_common_settings";
            /// <summary>
            /// Text is "bcp_net2bcp_settings", which differs from the member name. Unlike most Bcp
            /// groups, the field keys in Bcp.Network carry no "bcp_" prefix at all.
            /// </summary>
            internal const String NETWORK_SETTINGS = "bcp_net2bcp_settings";


            /// <summary>
            /// These three keys and the address/port keys below carry no "bcp_" prefix. Their texts
            /// are therefore shorter and generic, and they differ from the prefixed forms such as
            /// Bcp.Pc.BAUD_RATE.
            /// </summary>
            internal const String USE_INFO_EVENTS = "use_info_events";
            internal const String PROTOCOL_TYPE = "protocol_type";
            internal const String RIGHT_COUNT = "right_count";

            /// <summary>
            /// IP_ADDRESS and IP_PORT form the network pair; SERIAL_PORT and BAUD_RATE below form
            /// the serial pair.
            /// </summary>
            internal const String IP_ADDRESS = "ip_address";
            internal const String IP_PORT = "ip_port";

            internal const String SERIAL_PORT = "serial_port";
            /// <summary>
            /// Value "baud_rate". The nested Bcp.Pc.BAUD_RATE is "bcp_pc_baud_rate"; inside Bcp.Pc
            /// the bare name BAUD_RATE resolves to that one instead.
            /// </summary>
            internal const String BAUD_RATE = "baud_rate";

            /// <summary>
            /// All five keys use the prefix "bcp_access_data_". Note that the group key
            /// Bcp.ACCESS_SETTINGS uses "bcp_access_settings", not this prefix.
            /// </summary>
            internal static class Access {
                internal const String ADMIN_PASS = "bcp_access_data_admin_password";
                internal const String TRY_NUMBER = "bcp_access_data_try_number";
                internal const String LOCKOUT_TIME = "bcp_access_data_lockout_time";
                /// <summary>
                /// The member name ends in TIME, but the text ends in "auto_close_session"; any
                /// code building this key by hand must use the text as written.
                /// </summary>
                internal const String AUTO_CLOSE_TIME = "bcp_access_data_auto_close_session";
                /// <summary>
                /// A reserved slot kept as its own key so the field set stays complete.
                /// </summary>
                internal const String ACS_RESERVED = "bcp_access_data_acs_reserved";

            }

            /// <summary>
            /// Settings keys with no prefix at all. Within Bcp this class hides the top-level
            /// Params.Common, so code in Bcp that needs the object-field keys must write
            /// Params.Common.
            /// </summary>
            internal static class Common {
                internal const String KBD_BEEP_DISABLE = "kbd_beep_disable";
                internal const String LCD_FORCED_INIT = "lcd_forced_init";
                internal const String DISABLE_CHECK_BATT = "disable_check_batt";
                /// <summary>
                /// Plain "language" with no prefix. It does not collide with any other value in
                /// this file, but a new unprefixed key could.
                /// </summary>
                internal const String LANGUAGE = "language";
                internal const String BACKLIGHTING_MODE = "backlighting_mode";
                internal const String FAST_RS_PROGRAM_RUN = "fast_rs_program_run";
            }

            /// <summary>
            /// Every key begins "bcp_ethernet_". The address set is IP, subnet mask and gateway for
            /// the device, then a PC address and three ports (PC, BCP and out), each held as a
            /// separate key.
            /// </summary>
            internal static class Ethernet {
                internal const String ETH_WEB_CONSOLE_DISABLE = "bcp_ethernet_web_console_disable";
                internal const String ETH_PC_PROTOCOL = "bcp_ethernet_pc_protocol";
                internal const String ETH_ERROR_REG = "bcp_ethernet_error_reg";
                internal const String ETH_IP = "bcp_ethernet_ip_address";
                internal const String ETH_SUBNET = "bcp_ethernet_subnet_mask";
                internal const String ETH_GATE = "bcp_ethernet_gate";
                /// <summary>
                /// The PC address key is kept apart from ETH_IP, which is the device's own address
                /// key in this same group.
                /// </summary>
                internal const String ETH_PC_IP = "bcp_ethernet_pc_ip_address";
                internal const String ETH_PC_PORT = "bcp_ethernet_pc_port";
                internal const String ETH_BCP_PORT = "bcp_ethernet_bcp_port";
                internal const String ETH_OUT_PORT = "bcp_ethernet_out_port";
                /// <summary>
                /// Two reserved slots, numbered 1 and 2, complete the group's field set.
                /// </summary>
                internal const String ETH_RESERVED1 = "bcp_ethernet_reserved1";
                internal const String ETH_RESERVED2 = "bcp_ethernet_reserved2";
            }


            /// <summary>
            /// Every key begins "bcp_extra_". Its LINE1/LINE2 mode and baud keys are separate from
            /// the Bcp.Su line keys, which use "bcp_rnet_", so both sets can exist side by side
            /// without clashing.
            /// </summary>
            internal static class Extra {
                internal const String GSM_TERMINAL_DCS_UNICODE = "bcp_extra_gsm_terminal_dcs_unicode";
                internal const String ZONE_ARM_STATE_ON_READER_INDICATOR_DISABLE = "bcp_extra_zone_arm_state_on_reader_indicator_disable";
                internal const String LINE1_MODE = "bcp_extra_line1_mode";
                /// <summary>
                /// Named LINE1_BAUD_RATE with text "..._baud_rate". The matching Bcp.Su member is
                /// LINE1_BAUD with text "bcp_rnet_line1_baud_rate", so the member names differ as
                /// well as the prefixes.
                /// </summary>
                internal const String LINE1_BAUD_RATE = "bcp_extra_line1_baud_rate";
                internal const String LINE2_MODE = "bcp_extra_line2_mode";
                internal const String LINE2_BAUD_RATE = "bcp_extra_line2_baud_rate";
                internal const String GSM_TERMINAL_PREFIX = "bcp_extra_gsm_terminal_prefix";
                internal const String MAJORITY_LOGIC_WORK_TIME = "bcp_extra_majority_logic_work_time";
                /// <summary>
                /// SU_TA and SU_VS are used as they stand; only their "bcp_extra_" prefix ties them
                /// to this group.
                /// </summary>
                internal const String SU_TA = "bcp_extra_su_ta";
                internal const String SU_VS = "bcp_extra_su_vs";
            }

            /// <summary>
            /// A group with one key. Its text repeats "pin_code" because the group prefix
            /// "bcp_forcing_pin_code_" is followed by the field name "pin_code".
            /// </summary>
            internal static class ForcingPinCode {
                internal const String PIN_CODE = "bcp_forcing_pin_code_pin_code";
            }

            /// <summary>
            /// Five timing keys, all starting "interval_for_" with no "bcp_" prefix. Their units
            /// are not fixed by this file.
            /// </summary>
            internal static class Network {
                internal const String INTERVAL_FOR_SEND_PACKET = "interval_for_send_packet";
                internal const String INTERVAL_FOR_ACK_WAITING = "interval_for_ack_waiting";
                internal const String INTERVAL_FOR_LOSS_CONNECT = "interval_for_loss_connect";
                internal const String INTERVAL_FOR_CONNECT_NOT_ESTABLISH = "interval_for_connect_not_establish";
                internal const String INTERVAL_FOR_CHECK_CONNECT = "interval_for_check_connect";
            }



            /// <summary>
            /// Every key begins "bcp_pc_". BAUD_RATE here hides Bcp.BAUD_RATE ("baud_rate") for
            /// code written inside this class.
            /// </summary>
            internal static class Pc {
                internal const String REMOTE_CONSOLE_DISABLE = "bcp_pc_remote_console_disable";
                internal const String REMOTE_CONFIG_MODE = "bcp_pc_remote_config_mode";
                internal const String REMOTE_CONTROL_MODE = "bcp_pc_remote_control_mode";
                internal const String REG_CONNECT_LOST = "bcp_pc_reg_connect_lost";
                internal const String MODE = "bcp_pc_mode";
                internal const String BAUD_RATE = "bcp_pc_baud_rate";
                internal const String INTERFACE = "bcp_pc_interface";
                /// <summary>
                /// PROTOCOL_LICENSE and CONTROL_LICENSE are two separate keys with the same
                /// "_license" suffix.
                /// </summary>
                internal const String PROTOCOL_LICENSE = "bcp_pc_protocol_license";
                internal const String CONTROL_LICENSE = "bcp_pc_control_license";
            }

            /// <summary>
            /// Every key begins "bcp_printer_". After code page, mode and end-of-line mode come
            /// eight filter keys, five ending in "_info" and three without that suffix.
            /// </summary>
            internal static class Printer {
                internal const String PRINTER_CODE_PAGE = "bcp_printer_code_page";
                internal const String PRINTER_MODE = "bcp_printer_mode";
                internal const String PRINTER_EOL_MODE = "bcp_printer_eol_mode";
                internal const String PRINTER_FILTER_ACCESS_INFO = "bcp_printer_filter_access_info";
                internal const String PRINTER_FILTER_ALARM_INFO = "bcp_printer_filter_alarm_info";
                internal const String PRINTER_FILTER_ED_INFO = "bcp_printer_filter_ed_info";
                internal const String PRINTER_FILTER_TECHNO_INFO = "bcp_printer_filter_techno_info";
                internal const String PRINTER_FILTER_OTHER_INFO = "bcp_printer_filter_other_info";
                /// <summary>
                /// These three filter keys (alarm, trouble, config) drop the "_info" suffix used by
                /// the five above, so the two sets do not share texts.
                /// </summary>
                internal const String PRINTER_FILTER_ALARM = "bcp_printer_filter_alarm";
                internal const String PRINTER_FILTER_TROUBLE = "bcp_printer_filter_trouble";
                internal const String PRINTER_FILTER_CONFIG = "bcp_printer_filter_config";
            }

            /// <summary>
            /// Named Su but holding "bcp_rnet_" keys for two lines, mode and baud each. It hides
            /// the top-level Params.Su for code inside Bcp, and its values share nothing with
            /// Params.Su, whose keys start "su_".
            /// </summary>
            internal static class Su {
                internal const String LINE1_MODE = "bcp_rnet_line1_mode";
                /// <summary>
                /// Member is LINE1_BAUD while the text ends "_baud_rate"; go by the text when
                /// matching.
                /// </summary>
                internal const String LINE1_BAUD = "bcp_rnet_line1_baud_rate";
                internal const String LINE2_MODE = "bcp_rnet_line2_mode";
                internal const String LINE2_BAUD = "bcp_rnet_line2_baud_rate";
            }



            /// <summary>
            /// Composite format strings, not finished keys: {0} must be replaced, usually with
            /// String.Format, before use. For example,
            /// String.Format(Params.Bcp.Train.FMT_TRAIN_TR_NAME, 2) yields "train2_tr_name". The
            /// first eight entries are name, timing and count keys.
            /// </summary>
            internal static class Train {
                /// <summary>
                /// Any literal brace added to these texts would have to be doubled ("{{" or "}}").
                /// Otherwise String.Format throws a FormatException when the string is formatted.
                /// </summary>
                internal const String FMT_TRAIN_TR_NAME = "train{0}_tr_name";
                internal const String FMT_TRAIN_TR_PUP_TIME = "train{0}_tr_pup_time";
                internal const String FMT_TRAIN_TR_POS_TIME = "train{0}_tr_pos_time";
                internal const String FMT_TRAIN_TR_NEG_TIME = "train{0}_tr_neg_time";
                internal const String FMT_TRAIN_TR_MSR_NUMBER = "train{0}_tr_msr_number";
                internal const String FMT_TRAIN_TR_RST_TIME = "train{0}_tr_rst_time";
                internal const String FMT_TRAIN_TR_RPT_TIME = "train{0}_tr_rpt_time";
                internal const String FMT_TRAIN_TR_CNF_TIME = "train{0}_tr_cnf_time";

                /// <summary>
                /// Three positive threshold keys numbered 1–3; the negative set below has four,
                /// numbered 1–4.
                /// </summary>
                internal const String FMT_TRAIN_TR_POS_TRSH1 = "train{0}_tr_pos_trsh1";
                internal const String FMT_TRAIN_TR_POS_TRSH2 = "train{0}_tr_pos_trsh2";
                internal const String FMT_TRAIN_TR_POS_TRSH3 = "train{0}_tr_pos_trsh3";

                /// <summary>
                /// Four negative thresholds against three positive ones, so code looping over both
                /// sets cannot share one bound.
                /// </summary>
                internal const String FMT_TRAIN_TR_NEG_TRSH1 = "train{0}_tr_neg_trsh1";
                internal const String FMT_TRAIN_TR_NEG_TRSH2 = "train{0}_tr_neg_trsh2";
                internal const String FMT_TRAIN_TR_NEG_TRSH3 = "train{0}_tr_neg_trsh3";
                internal const String FMT_TRAIN_TR_NEG_TRSH4 = "train{0}_tr_neg_trsh4";


                /// <summary>
                /// Twenty area keys form a grid: the first digit runs 1–4 and the second 1–5,
                /// listed here in blocks by the second digit. For example,
                /// String.Format(FMT_TRAIN_TR_AREA32, 5) gives "train5_tr_area32".
                /// </summary>
                internal const String FMT_TRAIN_TR_AREA11 = "train{0}_tr_area11";
                internal const String FMT_TRAIN_TR_AREA21 = "train{0}_tr_area21";
                internal const String FMT_TRAIN_TR_AREA31 = "train{0}_tr_area31";
                internal const String FMT_TRAIN_TR_AREA41 = "train{0}_tr_area41";

                /// <summary>
                /// Second block of the area grid: first digits 1–4 with second digit 2.
                /// </summary>
                internal const String FMT_TRAIN_TR_AREA12 = "train{0}_tr_area12";
                internal const String FMT_TRAIN_TR_AREA22 = "train{0}_tr_area22";
                internal const String FMT_TRAIN_TR_AREA32 = "train{0}_tr_area32";
                internal const String FMT_TRAIN_TR_AREA42 = "train{0}_tr_area42";

                /// <summary>
                /// Third block: second digit 3.
                /// </summary>
                internal const String FMT_TRAIN_TR_AREA13 = "train{0}_tr_area13";
                internal const String FMT_TRAIN_TR_AREA23 = "train{0}_tr_area23";
                internal const String FMT_TRAIN_TR_AREA33 = "train{0}_tr_area33";
                internal const String FMT_TRAIN_TR_AREA43 = "train{0}_tr_area43";

                /// <summary>
                /// Fourth block: second digit 4.
                /// </summary>
                internal const String FMT_TRAIN_TR_AREA14 = "train{0}_tr_area14";
                internal const String FMT_TRAIN_TR_AREA24 = "train{0}_tr_area24";
                internal const String FMT_TRAIN_TR_AREA34 = "train{0}_tr_area34";
                internal const String FMT_TRAIN_TR_AREA44 = "train{0}_tr_area44";

                /// <summary>
                /// Last block: second digit 5. This ends the 4×5 set of twenty area keys.
                /// </summary>
                internal const String FMT_TRAIN_TR_AREA15 = "train{0}_tr_area15";
                internal const String FMT_TRAIN_TR_AREA25 = "train{0}_tr_area25";
                internal const String FMT_TRAIN_TR_AREA35 = "train{0}_tr_area35";
                internal const String FMT_TRAIN_TR_AREA45 = "train{0}_tr_area45";
            }

            /// <summary>
            /// Same {0} slot as Train, but the infix is "_anl_tr_" instead of "_tr_". For a given
            /// number these seven keys therefore never equal any Train or TrainType key.
            /// </summary>
            internal static class TrainAnalog {
                /// <summary>
                /// Ends in "_name_ptr" while Train uses "_tr_name"; for one train number these are
                /// two different keys.
                /// </summary>
                internal const String FMT_TRAIN_ANL_TR_NAME_PTR = "train{0}_anl_tr_name_ptr";
                internal const String FMT_TRAIN_ANL_TR_TYPE = "train{0}_anl_tr_type";
                internal const String FMT_TRAIN_ANL_TR_MIN = "train{0}_anl_tr_min";
                internal const String FMT_TRAIN_ANL_TR_MAX = "train{0}_anl_tr_max";
                internal const String FMT_TRAIN_ANL_TR_PREFIX = "train{0}_anl_tr_prefix";
                internal const String FMT_TRAIN_ANL_TR_POSTFIX = "train{0}_anl_tr_postfix";
                internal const String FMT_TRAIN_ANL_TR_ZONE = "train{0}_anl_tr_zone";
            }

            /// <summary>
            /// Kept in its own class with one format; for 4 it gives "train4_tr_type". No key in
            /// Train ends in "_tr_type", so the two do not overlap.
            /// </summary>
            internal static class TrainType {
                internal const String FMT_TRAIN_TR_TYPE = "train{0}_tr_type";
            }


            /// <summary>
            /// Every key begins "bcp_user_id_record_", matching the group key Bcp.USER_SETTINGS
            /// minus its "settings" tail.
            /// </summary>
            internal static class User {
                internal const String AUTO_RECORD_ACTIVE = "bcp_user_id_record_auto_record_active";
                internal const String PC_SEND = "bcp_user_id_record_pc_send";
                /// <summary>
                /// Not the same key as Params.Common.HID_TYPE ("hid_type"); only the prefix
                /// separates them.
                /// </summary>
                internal const String HID_TYPE = "bcp_user_id_record_hid_type";
                internal const String HID_SERIAL_NUMBER = "bcp_user_id_record_hid_serial_number";
                internal const String ELEMENT_HW = "bcp_user_id_record_element_hw";
            }

        }

        /// <summary>
        /// Object-level field keys with no prefix. From inside Bcp this class is hidden by
        /// Bcp.Common, so write Params.Common there. The blank lines split the keys into groups:
        /// object and reaction, control action, config and naming, text/number/crc, links, TCO and
        /// HID, hardware and user, and TZI.
        /// </summary>
        internal static class Common {
            internal const String R_OBJECT_TYPE = "r_object_type";
            internal const String INITIAL_STATE = "initial_state";
            internal const String REACT_DESCRIPTION = "react_description";

            /// <summary>
            /// CTRL_DESCR's text is "ctrl_action_descr", longer than its member name; the other
            /// control keys match their names.
            /// </summary>
            internal const String CTRL_ACTION = "ctrl_action";
            internal const String CTRL_DESCR = "ctrl_action_descr";
            internal const String CTRL_TCO_TYPE = "ctrl_tco_type";
            internal const String CTRL_GROUP = "ctrl_group";
            internal const String CTRL_ALL = "ctrl_all";

            internal const String CONFIG = "config";
            internal const String RUBEZH_NAME = "rubezh_name";
            internal const String NAME_PTR = "name_ptr";
            internal const String STATUS = "status";
            /// <summary>
            /// CONFIG and CONFIG2 are two distinct keys, "config" and "config2".
            /// </summary>
            internal const String CONFIG2 = "config2";

            internal const String TEXT = "text";
            internal const String NUMBER = "number";
            /// <summary>
            /// CRC and CMN_CRC below are separate keys, "crc" and "cmn_crc".
            /// </summary>
            internal const String CRC = "crc";

            internal const String CMN_CRC = "cmn_crc";



            /// <summary>
            /// CONN_TYPE is a plain key. The three link keys after it are the only values in the
            /// file that contain a dot, all under "links.".
            /// </summary>
            internal const String CONN_TYPE = "conn_type";
            /// <summary>
            /// Member name says NUMBER while the text ends in "table_number".
            /// </summary>
            internal const String LINKS_NUMBER = "links.table_number";
            internal const String LINKS_IP = "links.ip";
            internal const String LINKS_SERIAL = "links.serial";




            /// <summary>
            /// Keys for one TCO object: id, type, flags, zone name, group, HID serial and type,
            /// hardware element and rest time. HID_TYPE here is not the same text as the prefixed
            /// Bcp.User.HID_TYPE.
            /// </summary>
            internal const String RUBEZH_ID = "rubezh_id";
            internal const String TCO_TYPE = "tco_type";
            internal const String TCO_FLAGS = "tco_flags";
            internal const String RLT_ZONE_NAME = "rlt_zone_name";
            internal const String GROUP = "group";
            internal const String HID_SERIAL = "hid_serial";
            internal const String HID_TYPE = "hid_type";
            internal const String HW_ELEMENT = "hw_element";
            internal const String AUTO_REST_TIME = "auto_rest_time";



            /// <summary>
            /// Hardware identity keys: type, serial, version, subversion and flags.
            /// </summary>
            internal const String HARDWARE_TYPE = "hardware_type";
            internal const String SERIAL = "serial";
            internal const String VERSION = "version";
            internal const String SUBVERSION = "subversion";
            internal const String HARDWARE_FLAGS = "hardware_flags";
            /// <summary>
            /// Every user key below begins "user_"; two access-level keys, USER_AL1 and USER_AL2,
            /// are listed apart from each other.
            /// </summary>
            internal const String USER_FLAGS = "user_flags";
            internal const String USER_ID = "user_id";
            internal const String USER_CARD_TYPE = "user_card_type";
            internal const String USER_CARD = "user_card";
            internal const String USER_PIN = "user_pin";
            internal const String USER_AL1 = "user_al1";
            internal const String USER_CHECK_RULES = "user_check_rules";
            internal const String USER_OWN_ZONE = "user_own_zone";
            internal const String USER_LIFE_TIME = "user_life_time";
            internal const String USER_BCP_TZ = "user_bcp_tz";
            internal const String USER_AL2 = "user_al2";
            internal const String USER_OWN_ZONE_TZ = "user_own_zone_tz";
            internal const String USER_WEIGHT = "user_weight";

            /// <summary>
            /// Every key here begins "tzi_"; begin and end times are each split into hour and
            /// minute keys, followed by a day-map key.
            /// </summary>
            internal const String TZI_CONFIG = "tzi_config";
            internal const String TZI_TIME_ZONE = "tzi_time_zone";
            /// <summary>
            /// Both the member name and the text are spelled "NUBMER"/"nubmer"; code that builds or
            /// compares this key by hand must use exactly that text.
            /// </summary>
            internal const String TZI_NUBMER = "tzi_nubmer";
            internal const String TZI_BEGIN_HOUR = "tzi_begin_hour";
            internal const String TZI_BEGIN_MINUTE = "tzi_begin_minute";
            internal const String TZI_END_HOUR = "tzi_end_hour";
            internal const String TZI_END_MINUTE = "tzi_end_minute";
            internal const String TZI_DAY_MAP = "tzi_day_map";

        }

        /// <summary>
        /// Eight unprefixed keys. INVERTCONDITION and INSTRUCTIONMODE run their words together with
        /// no underscore, unlike COMMAND_DESCRIPTION and HARDWARE_LINK.
        /// </summary>
        internal static class Instruction {
            internal const String OPERATOR = "operator";
            internal const String INVERTCONDITION = "invertcondition";
            internal const String INSTRUCTIONMODE = "instructionmode";
            internal const String COMMAND = "command";
            internal const String COMMAND_DESCRIPTION = "command_description";
            internal const String HARDWARE_LINK = "hardware_link";
            internal const String RS_DATA = "rs_data";
            internal const String PROGRAM = "program";
        }


        /// <summary>
        /// The first eight keys are "right_map_&lt;area&gt;_settings" group keys. After the general
        /// right fields, the remaining action keys follow the pattern
        /// "right_&lt;area&gt;_&lt;action&gt;" and are grouped by area below.
        /// </summary>
        internal static class Right {
            internal const String RIGHT_MAP_COMMON_SETTINGS = "right_map_common_settings";
            internal const String RIGHT_MAP_ACCESS_POINT_SETTINGS = "right_map_access_point_settings";
            internal const String RIGHT_MAP_ASPT_SETTINGS = "right_map_aspt_settings";
            internal const String RIGHT_MAP_SECURE_SETTINGS = "right_map_secure_settings";
            internal const String RIGHT_MAP_ALARM_SETTINGS = "right_map_alarm_settings";
            internal const String RIGHT_MAP_FIRE_SETTINGS = "right_map_fire_settings";
            internal const String RIGHT_MAP_TERMINAL_SETTINGS = "right_map_terminal_settings";
            internal const String RIGHT_MAP_EXEC_SETTINGS = "right_map_exec_settings";
            /// <summary>
            /// General right fields: config, inhibition, access level, zone, type, group, time
            /// zone, map, view, restore and info events.
            /// </summary>
            internal const String RIGHT_CONFIG = "right_config";
            internal const String RIGHT_INHIBITION = "right_inhibition";
            internal const String RIGHT_ACCESS_LEVEL = "right_access_level";
            internal const String RIGHT_ZONE_NAME = "right_zone_name";
            internal const String RIGHT_ZONE_STATUS = "right_zone_status";
            internal const String RIGHT_TCO_TYPE = "right_tco_type";
            internal const String RIGHT_GROUP = "right_group";
            internal const String RIGHT_TIME_ZONE = "right_time_zone";
            internal const String RIGHT_MAP = "right_map";
            internal const String RIGHT_VIEW = "right_view";
            internal const String RIGHT_TCO_RESTORE = "right_tco_restore";
            internal const String RIGHT_INFO_EVENTS = "right_info_events";

            /// <summary>
            /// Six access-point actions, each "right_ap_&lt;action&gt;".
            /// </summary>
            internal const String RIGHT_AP_IN = "right_ap_in";
            internal const String RIGHT_AP_LOCK_OPEN = "right_ap_lock_open";
            internal const String RIGHT_AP_BLOCK = "right_ap_block";
            internal const String RIGHT_AP_DEBLOCK = "right_ap_deblock";
            internal const String RIGHT_AP_RESET = "right_ap_reset";
            internal const String RIGHT_AP_OUT = "right_ap_out";

            /// <summary>
            /// Five ASPT actions, each "right_aspt_&lt;action&gt;".
            /// </summary>
            internal const String RIGHT_ASPT_AUTOMATIC_ON = "right_aspt_automatic_on";
            internal const String RIGHT_ASPT_AUTOMATIC_OFF = "right_aspt_automatic_off";
            internal const String RIGHT_ASPT_REMOTE_START = "right_aspt_remote_start";
            internal const String RIGHT_ASPT_CANCEL_START = "right_aspt_cancel_start";
            internal const String RIGHT_ASPT_RESET = "right_aspt_reset";

            /// <summary>
            /// Four alarm actions; RIGHT_ALARM_RESET_TRAIN shares its "_reset_train" ending with
            /// the panic and fire keys below.
            /// </summary>
            internal const String RIGHT_ALARM_ARM = "right_alarm_arm";
            internal const String RIGHT_ALARM_DISARM = "right_alarm_disarm";
            internal const String RIGHT_ALARM_RESET_TRAIN = "right_alarm_reset_train";
            internal const String RIGHT_ALARM_BYPASS = "right_alarm_bypass";

            /// <summary>
            /// Panic has reset and test; fire below has only reset.
            /// </summary>
            internal const String RIGHT_PANIC_RESET_TRAIN = "right_panic_reset_train";
            internal const String RIGHT_PANIC_TEST = "right_panic_test";

            internal const String RIGHT_FIRE_RESET_TRAIN = "right_fire_reset_train";

            /// <summary>
            /// Four terminal actions, each "right_terminal_&lt;action&gt;".
            /// </summary>
            internal const String RIGHT_TERMINAL_BLOCK = "right_terminal_block";
            internal const String RIGHT_TERMINAL_RESET = "right_terminal_reset";
            internal const String RIGHT_TERMINAL_WORK = "right_terminal_work";
            internal const String RIGHT_TERMINAL_REQUEST = "right_terminal_request";

            /// <summary>
            /// Two ED actions, on and off; this is the last of the action groups.
            /// </summary>
            internal const String RIGHT_ED_ON = "right_ed_on";
            internal const String RIGHT_ED_OFF = "right_ed_off";


        }

        /// <summary>
        /// A group with a single key.
        /// </summary>
        internal static class Script {
            internal const String MRUN_LEVEL = "mrun_level";
        }

        /// <summary>
        /// Per-device settings keys. Each nested class covers one device kind and prefixes its keys
        /// with "su_&lt;kind&gt;_". Code inside Params.Bcp that writes Su gets Bcp.Su instead, so
        /// it must use Params.Su to reach these.
        /// </summary>
        internal static class Su {
            internal const String COMMON_SETTINGS = "su_common_settings";

            /// <summary>
            /// Every key begins "su_bis01_". The E_BLOCK_CHANGED and E_BLOCK pair also appears in
            /// Ppd01 and R020, each under its own prefix.
            /// </summary>
            internal static class Bis01 {
                internal const String SILENCE_MODE = "su_bis01_silence_mode";
                internal const String E_BLOCK_CHANGED = "su_bis01_e_block_changed";
                internal const String E_BLOCK = "su_bis01_e_block";
                internal const String BRIGHTNESS = "su_bis01_brightness";
            }

            /// <summary>
            /// Three function slots, each with a paired "_rsprogram_number" key, followed by lock,
            /// door-sensor, button and timing keys, all prefixed "su_crd02_".
            /// </summary>
            internal static class Crd02 {
                /// <summary>
                /// A FUNCTIONn key and its FUNCTIONn_RSPROGRAM_NUMBER key form one pair; Crd02K,
                /// Puo03, R020, Sku01 and Skusk01R repeat this pairing with 4, 4, 2, 2 and 6 slots.
                /// </summary>
                internal const String FUNCTION1 = "su_crd02_function1";
                internal const String FUNCTION2 = "su_crd02_function2";
                internal const String FUNCTION3 = "su_crd02_function3";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_crd02_function1_rsprogram_number";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_crd02_function2_rsprogram_number";
                internal const String FUNCTION3_RSPROGRAM_NUMBER = "su_crd02_function3_rsprogram_number";
                internal const String INDICATION_MODE = "su_crd02_indication_mode";
                internal const String LOCK_TYPE = "su_crd02_lock_type";
                internal const String AUTO_LOCK_OFF = "su_crd02_auto_lock_off";
                internal const String DOOR_SENSOR_TYPE = "su_crd02_door_sensor_type";
                internal const String EXIT_BUTTON_TYPE = "su_crd02_exit_button_type";
                internal const String BURGLARY_DISABLE = "su_crd02_burglary_disable";
                internal const String STANDALONE_MODE_ACCESS_DISABLE = "su_crd02_standalone_mode_access_disable";
                internal const String LOCK_TIME = "su_crd02_lock_time";
                internal const String DOOR_TIME = "su_crd02_door_time";
            }

            /// <summary>
            /// Prefix "su_crd02k_", which is not the same as Crd02's "su_crd02_", so for example
            /// FUNCTION1 gives two different texts. This kind has four function slots against three
            /// in Crd02.
            /// </summary>
            internal static class Crd02K {
                internal const String FUNCTION1 = "su_crd02k_function1";
                internal const String FUNCTION2 = "su_crd02k_function2";
                internal const String FUNCTION3 = "su_crd02k_function3";
                internal const String FUNCTION4 = "su_crd02k_function4";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_crd02k_function1_rsprogram_number";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_crd02k_function2_rsprogram_number";
                internal const String FUNCTION3_RSPROGRAM_NUMBER = "su_crd02k_function3_rsprogram_number";
                internal const String FUNCTION4_RSPROGRAM_NUMBER = "su_crd02k_function4_rsprogram_number";
                internal const String INDICATION_MODE = "su_crd02k_indication_mode";
            }

            /// <summary>
            /// Four train-type keys numbered 1–4, each a fixed text rather than a format string.
            /// </summary>
            internal static class NcTrain01 {
                internal const String TRAIN1_TYPE = "su_nctrain01_train1_type";
                internal const String TRAIN2_TYPE = "su_nctrain01_train2_type";
                internal const String TRAIN3_TYPE = "su_nctrain01_train3_type";
                internal const String TRAIN4_TYPE = "su_nctrain01_train4_type";
            }

            internal static class NcTrain03 {
                internal const String TRAIN1_SETTINGS = "su_nctrain03_train1_settings";
                internal const String TRAIN2_SETTINGS = "su_nctrain03_train2_settings";
                internal const String TRAIN3_SETTINGS = "su_nctrain03_train3_settings";
                internal const String TRAIN4_SETTINGS = "su_nctrain03_train4_settings";
                internal const String TRAIN5_SETTINGS = "su_nctrain03_train5_settings";
                internal const String TRAIN6_SETTINGS = "su_nctrain03_train6_settings";
                internal const String TRAIN7_SETTINGS = "su_nctrain03_train7_settings";
                internal const String TRAIN8_SETTINGS = "su_nctrain03_train8_settings";

                /// <summary>
                /// From here the keys come in threes per train: "_time", "_short_control",
                /// "_break_control".
                /// </summary>
                internal const String TRAIN1_TIME = "su_nctrain03_train1_time";
                internal const String TRAIN1_SHORT_CONTROL = "su_nctrain03_train1_short_control";
                internal const String TRAIN1_BREAK_CONTROL = "su_nctrain03_train1_break_control";

                internal const String TRAIN2_TIME = "su_nctrain03_train2_time";
                internal const String TRAIN2_SHORT_CONTROL = "su_nctrain03_train2_short_control";
                internal const String TRAIN2_BREAK_CONTROL = "su_nctrain03_train2_break_control";

                internal const String TRAIN3_TIME = "su_nctrain03_train3_time";
                internal const String TRAIN3_SHORT_CONTROL = "su_nctrain03_train3_short_control";
                internal const String TRAIN3_BREAK_CONTROL = "su_nctrain03_train3_break_control";

                internal const String TRAIN4_TIME = "su_nctrain03_train4_time";
                internal const String TRAIN4_SHORT_CONTROL = "su_nctrain03_train4_short_control";
                internal const String TRAIN4_BREAK_CONTROL = "su_nctrain03_train4_break_control";

                internal const String TRAIN5_TIME = "su_nctrain03_train5_time";
                internal const String TRAIN5_SHORT_CONTROL = "su_nctrain03_train5_short_control";
                internal const String TRAIN5_BREAK_CONTROL = "su_nctrain03_train5_break_control";

                internal const String TRAIN6_TIME = "su_nctrain03_train6_time";
                internal const String TRAIN6_SHORT_CONTROL = "su_nctrain03_train6_short_control";
                internal const String TRAIN6_BREAK_CONTROL = "su_nctrain03_train6_break_control";

                internal const String TRAIN7_TIME = "su_nctrain03_train7_time";
                internal const String TRAIN7_SHORT_CONTROL = "su_nctrain03_train7_short_control";
                internal const String TRAIN7_BREAK_CONTROL = "su_nctrain03_train7_break_control";


                internal const String TRAIN8_TIME = "su_nctrain03_train8_time";
                internal const String TRAIN8_SHORT_CONTROL = "su_nctrain03_train8_short_control";
                internal const String TRAIN8_BREAK_CONTROL = "su_nctrain03_train8_break_control";
            }

            /// <summary>
            /// Four relays, each with three keys (connect-lost state, short-control disable,
            /// break-control disable), twelve in all, prefixed "su_nced02_".
            /// </summary>
            internal static class Nced02 {
                internal const String RELAY1_ON_CONNECT_LOST_STATE = "su_nced02_relay1_on_connect_lost_state";
                internal const String RELAY1_SHORT_CONTROL_DISABLE = "su_nced02_relay1_short_control_disable";
                internal const String RELAY1_BREAK_CONTROL_DISABLE = "su_nced02_relay1_break_control_disable";

                internal const String RELAY2_ON_CONNECT_LOST_STATE = "su_nced02_relay2_on_connect_lost_state";
                internal const String RELAY2_SHORT_CONTROL_DISABLE = "su_nced02_relay2_short_control_disable";
                internal const String RELAY2_BREAK_CONTROL_DISABLE = "su_nced02_relay2_break_control_disable";

                internal const String RELAY3_ON_CONNECT_LOST_STATE = "su_nced02_relay3_on_connect_lost_state";
                internal const String RELAY3_SHORT_CONTROL_DISABLE = "su_nced02_relay3_short_control_disable";
                internal const String RELAY3_BREAK_CONTROL_DISABLE = "su_nced02_relay3_break_control_disable";

                internal const String RELAY4_ON_CONNECT_LOST_STATE = "su_nced02_relay4_on_connect_lost_state";
                internal const String RELAY4_SHORT_CONTROL_DISABLE = "su_nced02_relay4_short_control_disable";
                internal const String RELAY4_BREAK_CONTROL_DISABLE = "su_nced02_relay4_break_control_disable";
            }

            /// <summary>
            /// Four keys prefixed "su_nclb01_"; E_MEM_BLOCK differs in text from the "_e_block"
            /// keys in other device classes.
            /// </summary>
            internal static class Nclb01 {
                internal const String FRAME_SIZE = "su_nclb01_frame_size";
                internal const String E_MEM_BLOCK = "su_nclb01_e_mem_block";
                internal const String LB_VERSION = "su_nclb01_lb_version";
                internal const String FRAME_HALF = "su_nclb01_frame_half";
            }

            /// <summary>
            /// A type key plus six channel scale keys numbered 1–6.
            /// </summary>
            internal static class Nevod {
                internal const String TYPE = "su_nevod_type";
                internal const String CHANNEL1_SCALE = "su_nevod_channel1_scale";
                internal const String CHANNEL2_SCALE = "su_nevod_channel2_scale";
                internal const String CHANNEL3_SCALE = "su_nevod_channel3_scale";
                internal const String CHANNEL4_SCALE = "su_nevod_channel4_scale";
                internal const String CHANNEL5_SCALE = "su_nevod_channel5_scale";
                internal const String CHANNEL6_SCALE = "su_nevod_channel6_scale";
            }

            /// <summary>
            /// Prefixed "su_ppd01_". Adds LOCKOUT_ENABLE and two relay keys to the silence, e-block
            /// and brightness set that Bis01 also has.
            /// </summary>
            internal static class Ppd01 {
                internal const String SILENCE_MODE = "su_ppd01_silence_mode";
                internal const String LOCKOUT_ENABLE = "su_ppd01_lockout_enable";
                internal const String E_BLOCK_CHANGED = "su_ppd01_e_block_changed";
                internal const String E_BLOCK = "su_ppd01_e_block";
                internal const String BRIGHTNESS = "su_ppd01_brightness";
                internal const String RELAY1 = "su_ppd01_relay1";
                internal const String RELAY2 = "su_ppd01_relay2";
            }

            /// <summary>
            /// Prefixed "su_ppo01_". Its RELATED_ASPT_ID text is not the same as Skup01's
            /// "su_skup01_related_aspt_id".
            /// </summary>
            internal static class Ppo01 {
                internal const String ADDITIONAL_PPO = "su_ppo01_additional_ppo";
                internal const String FULL_TM_CODE_ENABLE = "su_ppo01_full_tm_code_enable";
                internal const String RELATED_ASPT_ID = "su_ppo01_related_aspt_id";
                internal const String RELAY = "su_ppo01_relay";
            }

            /// <summary>
            /// Five keys prefixed "su_pu02_", covering backlight, operator, console and zone-list
            /// options.
            /// </summary>
            internal static class Pu02 {
                internal const String BACKLIGHT_MODE = "su_pu02_backlight_mode";
                internal const String OPERATOR_MODE = "su_pu02_operator_mode";
                internal const String R_CONSOLE = "su_pu02_r_console";
                internal const String ZONE_LIST_ON_RIGHTS = "su_pu02_zone_list_on_rights";
                internal const String ONLY_TCO_ALARM = "su_pu02_only_tco_alarm";
            }

            /// <summary>
            /// Puo02 and Puo03 share WORK_MODE, BACKLIGHT_MODE and ZONE_LIST_DISABLE names, but the
            /// "su_puo02_" and "su_puo03_" prefixes keep every text distinct.
            /// </summary>
            internal static class Puo02 {
                internal const String WORK_MODE = "su_puo02_work_mode";
                internal const String BACKLIGHT_MODE = "su_puo02_backlight_mode";
                internal const String ZONE_LIST_DISABLE = "su_puo02_zone_list_disable";
            }

            /// <summary>
            /// After six display and mode keys come four function slots, each a FUNCTIONn key
            /// followed by its RSPROGRAM_NUMBER key.
            /// </summary>
            internal static class Puo03 {
                internal const String WORK_MODE = "su_puo03_work_mode";
                internal const String BACKLIGHT_MODE = "su_puo03_backlight_mode";
                internal const String ZONE_LIST_DISABLE = "su_puo03_zone_list_disable";
                internal const String DISPLAY_ALARM_MSG = "su_puo03_display_alarm_msg";
                internal const String WITHOUT_MENU = "su_puo03_without_menu";
                internal const String ZONE_STATUS = "su_puo03_zone_status";
                internal const String FUNCTION1 = "su_puo03_function1";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_puo03_function1_rsprogram_number";
                internal const String FUNCTION2 = "su_puo03_function2";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_puo03_function2_rsprogram_number";
                internal const String FUNCTION3 = "su_puo03_function3";
                internal const String FUNCTION3_RSPROGRAM_NUMBER = "su_puo03_function3_rsprogram_number";
                internal const String FUNCTION4 = "su_puo03_function4";
                internal const String FUNCTION4_RSPROGRAM_NUMBER = "su_puo03_function4_rsprogram_number";
            }

            /// <summary>
            /// USER_CONFIG_LOAD sits between E_BLOCK_CHANGED and E_BLOCK; two function slots follow
            /// with their program-number keys.
            /// </summary>
            internal static class R020 {
                internal const String E_BLOCK_CHANGED = "su_r020_e_block_changed";
                internal const String USER_CONFIG_LOAD = "su_r020_user_config_load";
                internal const String E_BLOCK = "su_r020_e_block";
                internal const String FUNCTION1 = "su_r020_function1";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_r020_function1_rsprogram_number";
                internal const String FUNCTION2 = "su_r020_function2";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_r020_function2_rsprogram_number";
            }

            /// <summary>
            /// Two readers, RDR1 and RDR2, each with the same eight keys (type, mode, standalone
            /// PIN, arm/disarm device, owner zone, invert flag, lock and door time), plus one
            /// shared FULL_TM_CODE key.
            /// </summary>
            internal static class Sk01 {
                internal const String RDR1_TYPE = "su_sk01_rdr1_type";
                internal const String RDR1_MODE = "su_sk01_rdr1_mode";
                internal const String RDR1_STANDALONE_MODE_PIN_CODE = "su_sk01_rdr1_standalone_mode_pin_code";
                internal const String RDR1_ARM_DISARM_DEVICE = "su_sk01_rdr1_arm_disarm_device";
                internal const String RDR1_OWNER_ZONE = "su_sk01_rdr1_owner_zone";
                internal const String RDR1_INVERT_OWNER_ZONE = "su_sk01_rdr1_invert_owner_zone";
                internal const String RDR1_LOCK_TIME = "su_sk01_rdr1_lock_time";
                internal const String RDR1_DOOR_TIME = "su_sk01_rdr1_door_time";
                internal const String RDR2_TYPE = "su_sk01_rdr2_type";
                internal const String RDR2_MODE = "su_sk01_rdr2_mode";
                internal const String RDR2_STANDALONE_MODE_PIN_CODE = "su_sk01_rdr2_standalone_mode_pin_code";
                internal const String RDR2_ARM_DISARM_DEVICE = "su_sk01_rdr2_arm_disarm_device";
                internal const String RDR2_OWNER_ZONE = "su_sk01_rdr2_owner_zone";
                internal const String RDR2_INVERT_OWNER_ZONE = "su_sk01_rdr2_invert_owner_zone";
                internal const String RDR2_LOCK_TIME = "su_sk01_rdr2_lock_time";
                internal const String RDR2_DOOR_TIME = "su_sk01_rdr2_door_time";
                /// <summary>
                /// This key has no RDRn part, so it applies at the device level rather than to one
                /// reader.
                /// </summary>
                internal const String FULL_TM_CODE = "su_sk01_full_tm_code";
            }

            /// <summary>
            /// Four inputs numbered 1–4, each with a type key and an averaging key.
            /// </summary>
            internal static class Skas01 {
                internal const String INPUT1_TYPE = "su_skas01_input1_type";
                internal const String INPUT1_AVERAGING = "su_skas01_input1_averaging";
                internal const String INPUT2_TYPE = "su_skas01_input2_type";
                internal const String INPUT2_AVERAGING = "su_skas01_input2_averaging";
                internal const String INPUT3_TYPE = "su_skas01_input3_type";
                internal const String INPUT3_AVERAGING = "su_skas01_input3_averaging";
                internal const String INPUT4_TYPE = "su_skas01_input4_type";
                internal const String INPUT4_AVERAGING = "su_skas01_input4_averaging";
            }

            /// <summary>
            /// Two keys prefixed "su_skash_".
            /// </summary>
            internal static class Skash {
                internal const String BREAK_LINE_REG = "su_skash_break_line_reg";
                internal const String RELAY_CONTROL = "su_skash_relay_control";
            }

            /// <summary>
            /// Three keys prefixed "su_skkb_". CHECK_TIME here is not the same text as
            /// TcoEd.CHECK_TIME ("check_time").
            /// </summary>
            internal static class Skkb {
                internal const String CHECK_TIME = "su_skkb_check_time";
                internal const String CHECK_EVENT_REG = "su_skkb_check_event_reg";
                internal const String SOUND_DISABLE = "su_skkb_sound_disable";
            }

            /// <summary>
            /// Two function slots with program numbers, plus an IP address key. Its text
            /// "su_sku01_ip_address" differs from Bcp.IP_ADDRESS.
            /// </summary>
            internal static class Sku01 {
                internal const String FUNCTION1 = "su_sku01_function1";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_sku01_function1_rsprogram_number";
                internal const String FUNCTION2 = "su_sku01_function2";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_sku01_function2_rsprogram_number";
                internal const String IP_ADDRESS = "su_sku01_ip_address";
            }

            /// <summary>
            /// Five keys prefixed "su_skup01_", covering outputs, item number, weight sensor and
            /// related ASPT id.
            /// </summary>
            internal static class Skup01 {
                internal const String OUTS_NUMBER = "su_skup01_outs_number";
                internal const String OUT_RUN_CHECKING_DISABLE = "su_skup01_out_run_checking_disable";
                internal const String ITEM_NUMBER = "su_skup01_item_number";
                internal const String WEIGHT_SENSOR_DISABLE = "su_skup01_weight_sensor_disable";
                internal const String RELATED_ASPT_ID = "su_skup01_related_aspt_id";
            }

            /// <summary>
            /// Six function slots, each a FUNCTIONn key followed by its RSPROGRAM_NUMBER key, then
            /// four door and event keys; this is the largest function set among the device classes.
            /// </summary>
            internal static class Skusk01R {
                internal const String FUNCTION1 = "su_skusk01r_function1";
                internal const String FUNCTION1_RSPROGRAM_NUMBER = "su_skusk01r_function1_rsprogram_number";
                internal const String FUNCTION2 = "su_skusk01r_function2";
                internal const String FUNCTION2_RSPROGRAM_NUMBER = "su_skusk01r_function2_rsprogram_number";
                internal const String FUNCTION3 = "su_skusk01r_function3";
                internal const String FUNCTION3_RSPROGRAM_NUMBER = "su_skusk01r_function3_rsprogram_number";
                internal const String FUNCTION4 = "su_skusk01r_function4";
                internal const String FUNCTION4_RSPROGRAM_NUMBER = "su_skusk01r_function4_rsprogram_number";
                internal const String FUNCTION5 = "su_skusk01r_function5";
                internal const String FUNCTION5_RSPROGRAM_NUMBER = "su_skusk01r_function5_rsprogram_number";
                internal const String FUNCTION6 = "su_skusk01r_function6";
                internal const String FUNCTION6_RSPROGRAM_NUMBER = "su_skusk01r_function6_rsprogram_number";
                /// <summary>
                /// The function pairs end here; the last four keys are single options.
                /// </summary>
                internal const String LOCK_TIME = "su_skusk01r_lock_time";
                internal const String RELAY1_OFF_ON_DOOR_OPEN = "su_skusk01r_relay1_off_on_door_open";
                internal const String ON_CHANGE_INPUT_EVENT = "su_skusk01r_on_change_input_event";
                internal const String DISABLE_AUTHORIZATION_ERROR = "su_skusk01r_disable_authorization_error";
            }

            /// <summary>
            /// Baud rate and sensor count; BAUDRATE's text "su_skva01_baudrate" has no underscore
            /// between "baud" and "rate", unlike other baud keys in this file.
            /// </summary>
            internal static class Skva01 {
                internal const String BAUDRATE = "su_skva01_baudrate";
                internal const String SENSOR_COUNT = "su_skva01_sensor_count";
            }
        }

        /// <summary>
        /// A common settings key, nine "tco_&lt;kind&gt;_settings" keys, one HID link key, then
        /// compatibility blocks. Each block is a "category_tco_&lt;kind&gt;_elements_compatibility"
        /// key followed by element keys that start with "&lt;kind&gt;_". The nine kinds share their
        /// names with the TcoAlarm…TcoTerminal classes below, which hold unprefixed field keys.
        /// </summary>
        internal static class Tco {
            internal const String TCO_COMMON_SETTINGS = "tco_common_settings";

            internal const String TCO_ALARM_SETTINGS = "tco_alarm_settings";
            internal const String TCO_AP_SETTINGS = "tco_ap_settings";
            internal const String TCO_ASPT_SETTINGS = "tco_aspt_settings";
            internal const String TCO_ED_SETTINGS = "tco_ed_settings";
            internal const String TCO_FIRE_SETTINGS = "tco_fire_settings";
            internal const String TCO_PANIC_SETTINGS = "tco_panic_settings";
            internal const String TCO_SLUICE_SETTINGS = "tco_sluice_settings";
            internal const String TCO_TECHNO_SETTINGS = "tco_techno_settings";
            internal const String TCO_TERMINAL_SETTINGS = "tco_terminal_settings";

            internal const String HID_LINK = "hid_link";

            /// <summary>
            /// Mix-block element keys all start "mix_". The part after it names a BCP hardware
            /// element or an "ehw_&lt;device&gt;" plus an item kind such as train or address.
            /// </summary>
            internal const String CATEGORY_TCO_MIX_ELEMENTS_COMPATIBILITY = "category_tco_mix_elements_compatibility";

            internal const String MIX_BCPHWELEMENT_TRAIN = "mix_bcphwelement_train";
            internal const String MIX_EHW_NCTRAIN01_TRAIN = "mix_ehw_nctrain01_train";
            internal const String MIX_EHW_NCTRAIN02_TRAIN = "mix_ehw_nctrain02_train";
            /// <summary>
            /// Two NcTrain03 entries, "_4_train" and "_8_train", are separate keys under the same
            /// device name.
            /// </summary>
            internal const String MIX_EHW_NCTRAIN03_4_TRAIN = "mix_ehw_nctrain03_4_train";
            internal const String MIX_EHW_NCTRAIN03_8_TRAIN = "mix_ehw_nctrain03_8_train";
            internal const String MIX_EHW_NCTRAIN04_TRAIN = "mix_ehw_nctrain04_train";
            internal const String MIX_EHW_NCLB01_TRAIN = "mix_ehw_nclb01_train";
            internal const String MIX_EHW_SKAU01_ADDRESS = "mix_ehw_skau01_address";
            internal const String MIX_EHW_R020_TRAIN = "mix_ehw_r020_train";
            internal const String MIX_EHW_SKU01_TRAIN = "mix_ehw_sku01_train";


            /// <summary>
            /// A block with a single element key.
            /// </summary>
            internal const String CATEGORY_TCO_TECHNO_ELEMENTS_COMPATIBILITY = "category_tco_techno_elements_compatibility";

            internal const String TECHNO_EHW_SKAS01_TRAIN = "techno_ehw_skas01_train";


            /// <summary>
            /// ED-block element keys start "ed_". The three BCP-element keys differ only in their
            /// ending: "relay_led", "relay" or "led".
            /// </summary>
            internal const String CATEGORY_TCO_ED_ELEMENTS_COMPATIBILITY = "category_tco_ed_elements_compatibility";

            internal const String ED_BCPHWELEMENT_RELAY_LED = "ed_bcphwelement_relay_led";
            internal const String ED_BCPHWELEMENT_RELAY = "ed_bcphwelement_relay";
            internal const String ED_BCPHWELEMENT_LED = "ed_bcphwelement_led";
            internal const String ED_EHW_PU02_LED = "ed_ehw_pu02_led";
            internal const String ED_EHW_NCED01_RELAY = "ed_ehw_nced01_relay";
            internal const String ED_EHW_NCED02_RELAY = "ed_ehw_nced02_relay";
            internal const String ED_EHW_SKAU01_ADDRESS = "ed_ehw_skau01_address";
            internal const String ED_EHW_CRD02_OUT = "ed_ehw_crd02_out";
            internal const String ED_EHW_R020_RELAY = "ed_ehw_r020_relay";
            internal const String ED_EHW_PUO03_OUT = "ed_ehw_puo03_out";
            internal const String ED_EHW_SKU01_RELAY = "ed_ehw_sku01_relay";


            /// <summary>
            /// Four access-point element keys, one per reader-type device.
            /// </summary>
            internal const String CATEGORY_TCO_AP_ELEMENTS_COMPATIBILITY = "category_tco_ap_elements_compatibility";

            internal const String AP_EHW_SK01_CRD = "ap_ehw_sk01_crd";
            internal const String AP_EHW_CRD02_CARDREADER = "ap_ehw_crd02_cardreader";
            internal const String AP_EHW_R020_READER = "ap_ehw_r020_reader";
            internal const String AP_EHW_SKU01_READER = "ap_ehw_sku01_reader";


            /// <summary>
            /// Terminal block: the same four reader devices as the AP block under the "terminal_"
            /// prefix, plus two terminal-device keys.
            /// </summary>
            internal const String CATEGORY_TCO_TERMINAL_ELEMENTS_COMPATIBILITY = "category_tco_terminal_elements_compatibility";

            internal const String TERMINAL_EHW_SK01_CRD = "terminal_ehw_sk01_crd";
            internal const String TERMINAL_EHW_CRD02_CARDREADER = "terminal_ehw_crd02_cardreader";
            internal const String TERMINAL_EHW_R020_READER = "terminal_ehw_r020_reader";
            internal const String TERMINAL_EHW_SKU01_READER = "terminal_ehw_sku01_reader";
            internal const String TERMINAL_EHW_PUO03_TERMINAL = "terminal_ehw_puo03_terminal";
            internal const String TERMINAL_EHW_PU02_TERMINAL = "terminal_ehw_pu02_terminal";


            /// <summary>
            /// Sluice and ASPT blocks each carry one element key right under their category key.
            /// </summary>
            internal const String CATEGORY_TCO_SLUICE_ELEMENTS_COMPATIBILITY = "category_tco_sluice_elements_compatibility";
            internal const String SLUICE_EHW_SK01_CRD = "sluice_ehw_sk01_crd";


            internal const String CATEGORY_TCO_ASPT_ELEMENTS_COMPATIBILITY = "category_tco_aspt_elements_compatibility";
            internal const String ASPT_EHW_SKUP01_OUT = "aspt_ehw_skup01_out";
        }

        /// <summary>
        /// Unprefixed alarm fields. ALARM_GROUP and ALARM_GROUP2 are two separate keys; TcoFire and
        /// TcoPanic use the same "_group"/"_group2" pairing.
        /// </summary>
        internal static class TcoAlarm {
            internal const String TRAIN_LATCH = "train_latch";
            internal const String DISARM_WITHOUT_PCN_OFF = "disarm_without_pcn_off";
            internal const String OWN_TERMINAL = "own_terminal";
            internal const String NOT_READY_REG_EVENT = "not_ready_reg_event";
            internal const String REMOTE_TEST_ENABLE = "remote_test_enable";
            internal const String SET_READY_STATE_DELAY = "set_ready_state_delay";
            /// <summary>
            /// DELAY_IN and DELAY_OUT are two keys; SET_READY_STATE_DELAY above is a third,
            /// separate delay key.
            /// </summary>
            internal const String DELAY_IN = "delay_in";
            internal const String DELAY_OUT = "delay_out";
            internal const String ALARM_GROUP = "alarm_group";
            internal const String TRAIN_TYPE = "train_type";
            internal const String AUTO_GROUP = "auto_group";
            internal const String ALARM_GROUP2 = "alarm_group2";
            internal const String RTEST_EDID = "rtest_edid";
            internal const String TEST_TIME = "test_time";
            internal const String AUTO_ARM_TIME = "auto_arm_time";
        }

        /// <summary>
        /// Unprefixed access-point fields. Two of these texts are also used elsewhere: SIGN_MODE
        /// equals TcoTerminal.SIGN_MODE and NEAR_ZONE_NAME equals TcoSluice.NEAR_ZONE_NAME.
        /// </summary>
        internal static class TcoAp {
            internal const String PASS_TYPE = "pass_type";
            internal const String SIGN_MODE = "sign_mode";
            internal const String WORK_MODE = "work_mode";
            internal const String ALARM_SENSOR_DISABLE = "alarm_sensor_disable";
            internal const String EXIT_BUTTON_DISABLE = "exit_button_disable";
            internal const String CHECK_PASS_RULES = "check_pass_rules";
            internal const String REG_DOOR_EVENTS = "reg_door_events";
            internal const String DOOR_CODE = "door_code";
            /// <summary>
            /// Same text "near_zone_name" as TcoSluice.NEAR_ZONE_NAME; only the surrounding group
            /// context can tell the two apart.
            /// </summary>
            internal const String NEAR_ZONE_NAME = "near_zone_name";
            internal const String GATE = "gate";
            internal const String FIRE_DEBLOCKING = "fire_deblocking";
            internal const String REG_PASS_ON_DOOR_OPEN = "reg_pass_on_door_open";
            /// <summary>
            /// Kept separate from CHECK_PASS_RULES: "check_pass_rules_only_reg" is a different key,
            /// not a suffix variant of the same one.
            /// </summary>
            internal const String CHECK_PASS_RULES_ONLY_REG = "check_pass_rules_only_reg";
            internal const String DISABLE_PASS_ON_FORCING = "disable_pass_on_forcing";
        }

        /// <summary>
        /// Seven fields; ASPT_CONFIG and ASPT_CONFIG2 are separate keys, as are the PPO type and
        /// serial keys.
        /// </summary>
        internal static class TcoAspt {
            internal const String ASPT_CONFIG = "aspt_config";
            internal const String PPO_TYPE = "ppo_type";
            internal const String PPO_SERIAL = "ppo_serial";
            internal const String EVAC_DELAY = "evac_delay";
            internal const String SQUIB_TIME = "squib_time";
            internal const String EXTIGN_TIME = "extign_time";
            internal const String ASPT_CONFIG2 = "aspt_config2";
        }

        /// <summary>
        /// Nine unprefixed ED fields; SU_SERIAL and SU_ID are plain texts and differ from any
        /// "su_&lt;device&gt;_" key.
        /// </summary>
        internal static class TcoEd {
            internal const String AUTO_WORK_TIME = "auto_work_time";
            internal const String PULSE_ON = "pulse_on";
            internal const String PULSE_OFF = "pulse_off";
            internal const String CONTROL_GROUP = "control_group";
            internal const String FUNCTION = "function";
            internal const String DELAY_ON_TIME = "delay_on_time";
            internal const String SU_SERIAL = "su_serial";
            internal const String SU_ID = "su_id";
            internal const String CHECK_TIME = "check_time";
        }

        /// <summary>
        /// F_HID_TYPE and F_HID_SERIAL carry an "f_" prefix, so they differ from Common.HID_TYPE
        /// and Common.HID_SERIAL.
        /// </summary>
        internal static class TcoFire {
            internal const String FIRE_CONFIG = "fire_config";
            internal const String FIRE_GROUP = "fire_group";
            internal const String F_HID_TYPE = "f_hid_type";
            internal const String F_HID_SERIAL = "f_hid_serial";
            internal const String TRAIN_2_ELEM = "train_2_elem";
            internal const String FIRE_GROUP2 = "fire_group2";
        }

        /// <summary>
        /// Three keys: a config key and two group keys, "panic_group" and "panic_group2".
        /// </summary>
        internal static class TcoPanic {
            internal const String PANIC_CONFIG = "panic_config";
            internal const String PANIC_GROUP = "panic_group";
            internal const String PANIC_GROUP2 = "panic_group2";
        }

        /// <summary>
        /// Nine sluice fields. NEAR_ZONE_NAME here has the same text as TcoAp.NEAR_ZONE_NAME, and
        /// the two door-mode keys are numbered 1 and 2.
        /// </summary>
        internal static class TcoSluice {
            internal const String GATE_CONFIG = "gate_config";
            internal const String SLAVE_TYPE = "slave_type";
            internal const String SLAVE_SERIAL = "slave_serial";
            internal const String NEAR_ZONE_NAME = "near_zone_name";
            internal const String TIMEOUT = "timeout";
            internal const String TOUT_ACTION = "tout_action";
            internal const String ALARM_ACTION = "alarm_action";
            internal const String DOOR1_EX_MODE = "door1_ex_mode";
            internal const String DOOR2_EX_MODE = "door2_ex_mode";
        }

        /// <summary>
        /// Four area text keys numbered 0–3 and two LED keys for the pairs 01 and 23, then three
        /// level keys, an update period, analog type and average value.
        /// </summary>
        internal static class TcoTechno {
            internal const String TECHNO_CONFIG = "techno_config";
            internal const String AREA0_TEXT = "area0_text";
            internal const String AREA1_TEXT = "area1_text";
            /// <summary>
            /// One LED key covers areas 0 and 1; AREA23_LEDS below covers areas 2 and 3.
            /// </summary>
            internal const String AREA01_LEDS = "area01_leds";
            internal const String AREA2_TEXT = "area2_text";
            internal const String AREA3_TEXT = "area3_text";
            internal const String AREA23_LEDS = "area23_leds";
            internal const String LEVEL1 = "level1";
            internal const String LEVEL2 = "level2";
            internal const String LEVEL3 = "level3";
            internal const String UPDATE_PERIOD = "update_period";
            internal const String ANALOG_TYPE = "analog_type";
            internal const String AVERAGE_VALUE = "average_value";
        }

        /// <summary>
        /// One key, "sign_mode", the same text as TcoAp.SIGN_MODE.
        /// </summary>
        internal static class TcoTerminal {
            internal const String SIGN_MODE = "sign_mode";
        }


    }


}
