/*
 * Defines the string keys used to store and read parameters in Msg parameter sets. Each key is an
 * internal static readonly field, so every caller uses the same spelling. The TCO classes read
 * HW_TYPE, HW_ID and HW_ELEM to find a linked hardware object. They read REQ_ANL_TEMP on that
 * object to decide on analog polling, and USE_CASE_0 to USE_CASE_3 to build configuration bytes.
 * The _FMT entries are composite-format templates whose {0} slot takes an index, and each _CNT
 * entry names the count key for the same list. Changing a value changes which key is looked up, so
 * parameters stored under the old spelling are no longer found.
 */
namespace RunModule;

/// <summary>
/// The fields are static readonly rather than const, so callers read the strings at run time; being
/// internal, they are visible only inside this assembly.
/// </summary>
static class RubiconParams
{
    /// <summary>
    /// Keys in this first group have no prefix and are named exactly as their field in lower case.
    /// </summary>
    internal static readonly string INITIAL_STATE = "initial_state";
    internal static readonly string TIME_ZONES = "time_zones";
    internal static readonly string ACCESS_LEVELS = "access_levels";
    internal static readonly string ACCOUNTS = "accounts";
    internal static readonly string HOLIDAYS = "holidays";

    /// <summary>
    /// Unlike their field names, these values carry the "axrbc_" prefix, so searching for one of
    /// these keys needs the value, not just the field name.
    /// </summary>
    internal static readonly string EX_CAN_LOGIN = "axrbc_can_login";
    internal static readonly string EX_GUARD = "axrbc_guard";
    internal static readonly string EX_FILTERS = "axrbc_filters";

    /// <summary>
    /// From here to OUT10_TYPE each value is its field name in lower case, including the spelling
    /// of SENSIVITY, so a key can be found from its field name.
    /// </summary>
    internal static readonly string RBC_ID = "rbc_id";
    internal static readonly string RBC_NAME = "rbc_name";
    internal static readonly string PPK_PORT = "ppk_port";
    internal static readonly string PPK_IP = "ppk_ip";
    internal static readonly string PPK_TYPE = "ppk_type";
    internal static readonly string PPK_ITF = "ppk_itf";
    internal static readonly string PPK_COM_PORT = "ppk_com_port";
    internal static readonly string PPK_COM_BAUD = "ppk_com_baud";
    internal static readonly string RULE_AREA = "rule_area";
    internal static readonly string PC_IP = "pc_ip";
    internal static readonly string PC_PORT = "pc_port";
    internal static readonly string ACS_DYNAMIC = "acs_dynamic";
    internal static readonly string SERIAL = "serial";
    internal static readonly string ETH_IP = "eth_ip";
    internal static readonly string ETH_MASK = "eth_mask";
    internal static readonly string ETH_GATEWAY = "eth_gateway";
    internal static readonly string SERVER_TIMEOUT = "server_timeout";
    internal static readonly string SERVER_INTERVAL = "server_interval";
    internal static readonly string SERVER_PORT = "server_port";
    internal static readonly string WEB_PORT = "web_port";
    internal static readonly string CLIENT_MODE = "client_mode";
    internal static readonly string CLIENT_NAME = "client_name";
    internal static readonly string CLIENT_PORT = "client_port";
    internal static readonly string CLIENT_TIMEOUT = "client_timeout";
    internal static readonly string CLIENT_INTERVAL = "client_interval";
    internal static readonly string CLIENT_DNS1 = "client_dns1";
    internal static readonly string CLIENT_DNS2 = "client_dns2";
    internal static readonly string TIME_BLOCKING = "time_blocking";
    internal static readonly string TIME_BACKLIGHT = "time_backlight";
    internal static readonly string BACKLIGHT_MODE = "backlight_mode";
    internal static readonly string CURRENT_LANG = "current_lang";
    internal static readonly string CONTRAST = "contrast";
    internal static readonly string ALARM_VIEW_MODE = "alarm_view_mode";
    internal static readonly string CFG_FLAGS = "cfg_flags";
    internal static readonly string ROOT_PIN = "root_pin";
    internal static readonly string IBTN_RDR_ID = "ibtn_rdr_id";
    internal static readonly string WGN_RDR_ID = "wgn_rdr_id";
    internal static readonly string TOPOLOGY = "topology";
    internal static readonly string BOOSTER = "booster";
    internal static readonly string EVCODE = "evcode";
    internal static readonly string INST_DATA = "inst_data";
    internal static readonly string SNS_NUM_TO_FIRE = "sns_num_to_fire";
    internal static readonly string AUTOREC_TIME = "autorec_time";
    internal static readonly string RESET_TIME = "reset_time";
    internal static readonly string EXTING_DELAY = "exting_delay";
    internal static readonly string DISARM_DELAY = "disarm_delay";
    internal static readonly string ARM_DELAY = "arm_delay";
    internal static readonly string OFF_S_TIME = "off_s_time";
    internal static readonly string TCO_AP_CR_RULE = "tco_ap_cr_rule";
    /// <summary>
    /// RubiconTCOBase.unpackUsecase reads these four keys in order. A present key gives the low
    /// byte of its integer value, and a missing key gives 0: 0x1234 becomes 0x34.
    /// </summary>
    internal static readonly string USE_CASE_0 = "use_case_0";
    internal static readonly string USE_CASE_1 = "use_case_1";
    internal static readonly string USE_CASE_2 = "use_case_2";
    internal static readonly string USE_CASE_3 = "use_case_3";
    /// <summary>
    /// RubiconTCOBase.updateSNID reads these three keys. HW_TYPE and HW_ID must both be non-blank
    /// or the link is cleared. HW_ELEM is read as Int32 and cast to ushort, so in an unchecked
    /// context 65536 becomes 0 and -1 becomes 65535.
    /// </summary>
    internal static readonly string HW_TYPE = "hw_type";
    internal static readonly string HW_ID = "hw_id";
    internal static readonly string HW_ELEM = "hw_elem";
    internal static readonly string POWER_MODE = "power_mode";
    /// <summary>
    /// The AP1 and AP2 keys form two parallel sets with the same six suffixes, so a further
    /// numbered set needs six new fields.
    /// </summary>
    internal static readonly string AP1_HELD_IND = "ap1_held_ind";
    internal static readonly string AP1_CRACK_IND = "ap1_crack_ind";
    internal static readonly string AP1_MODE = "ap1_mode";
    internal static readonly string AP1_LOCK_TIME = "ap1_lock_time";
    internal static readonly string AP1_HELD_TIME = "ap1_held_time";
    internal static readonly string AP1_RDR_MODE = "ap1_rdr_mode";
    internal static readonly string AP2_HELD_IND = "ap2_held_ind";
    internal static readonly string AP2_CRACK_IND = "ap2_crack_ind";
    internal static readonly string AP2_MODE = "ap2_mode";
    internal static readonly string AP2_LOCK_TIME = "ap2_lock_time";
    internal static readonly string AP2_HELD_TIME = "ap2_held_time";
    internal static readonly string AP2_RDR_MODE = "ap2_rdr_mode";
    internal static readonly string RULE_MODE = "rule_mode";
    internal static readonly string RULE_FLAGS = "rule_flags";
    internal static readonly string BRIGHTNESS = "brightness";
    internal static readonly string SOUND_TIME = "sound_time";
    internal static readonly string LEVEL_ID = "level_id";
    internal static readonly string USER_ID = "user_id";
    internal static readonly string EXTIG_TIME = "extig_time";
    /// <summary>
    /// The numbered TRAIN and OUT keys are separate fields rather than a format template like
    /// INPUT_CFG_FMT, so each index has its own field.
    /// </summary>
    internal static readonly string TRAIN1_TYPE = "train1_type";
    internal static readonly string TRAIN2_TYPE = "train2_type";
    internal static readonly string TRAIN3_TYPE = "train3_type";
    internal static readonly string TRAIN4_TYPE = "train4_type";
    internal static readonly string TRAIN5_TYPE = "train5_type";
    internal static readonly string RELAY1_ON_TIME = "relay1_on_time";
    internal static readonly string RELAY1_OFF_TIME = "relay1_off_time";
    internal static readonly string RELAY2_ON_TIME = "relay2_on_time";
    internal static readonly string RELAY2_OFF_TIME = "relay2_off_time";
    internal static readonly string RELAY1_THRESHOLD = "relay1_threshold";
    internal static readonly string RELAY2_THRESHOLD = "relay2_threshold";
    internal static readonly string RELAY1_TRSH_DELTA = "relay1_trsh_delta";
    internal static readonly string RELAY2_TRSH_DELTA = "relay2_trsh_delta";
    internal static readonly string NUMBER = "number";
    internal static readonly string THRESHOLD = "threshold";
    internal static readonly string SENSIVITY = "sensivity";
    internal static readonly string ISOLATOR = "isolator";
    internal static readonly string FIRE_MODE = "fire_mode";
    internal static readonly string FIRE_DIFF = "fire_diff";
    internal static readonly string LED_OFF = "led_off";
    internal static readonly string MODE_220 = "mode_220";
    internal static readonly string FILTERS = "filters";
    internal static readonly string F_LEVEL = "f_level";
    internal static readonly string CALL_MODE = "call_mode";
    internal static readonly string CNT2VAL = "cnt2val";
    internal static readonly string DELAY2DIAL = "delay2dial";
    internal static readonly string HANDSHAKE = "handshake";
    internal static readonly string CNTLIMIT = "cntlimit";
    internal static readonly string PHONENUMBER1 = "phonenumber1";
    internal static readonly string ACCT = "acct";
    internal static readonly string ADCLIMITMIN = "adclimitmin";
    internal static readonly string OUT1_TYPE = "out1_type";
    internal static readonly string OUT2_TYPE = "out2_type";
    internal static readonly string OUT3_TYPE = "out3_type";
    internal static readonly string OUT4_TYPE = "out4_type";
    internal static readonly string OUT5_TYPE = "out5_type";
    internal static readonly string OUT6_TYPE = "out6_type";
    internal static readonly string OUT7_TYPE = "out7_type";
    internal static readonly string OUT8_TYPE = "out8_type";
    internal static readonly string OUT9_TYPE = "out9_type";
    internal static readonly string OUT10_TYPE = "out10_type";

    /// <summary>
    /// These templates are filled with string.Format and an index: string.Format(RL_ON_FMT, 2)
    /// gives "RELAYS.on_time.2". This is the same indexed scheme RubiconTCOBase uses for its
    /// ANALOG.name.{0} entries.
    /// </summary>
    internal static readonly string RL_NUMBER_FMT = "RELAYS.relay_number.{0}";
    internal static readonly string RL_ON_FMT = "RELAYS.on_time.{0}";
    internal static readonly string RL_OFF_FMT = "RELAYS.off_time.{0}";
    internal static readonly string RL_MODE_FMT = "RELAYS.lost_mode.{0}";
    internal static readonly string RL_SHORT_FMT = "RELAYS.short_flag.{0}";
    internal static readonly string RL_BREAK_FMT = "RELAYS.break_flag.{0}";
    internal static readonly string RL_THRS_FMT = "RELAYS.threshold.{0}";
    /// <summary>
    /// Here the index sits inside the word rather than after a dot: string.Format(INPUT_CFG_FMT, 3)
    /// gives "input3_cfg".
    /// </summary>
    internal static readonly string INPUT_CFG_FMT = "input{0}_cfg";
    /// <summary>
    /// Each count key has the same dotted prefix as its _FMT twin, with "count" in place of the
    /// index, so renaming a prefix means changing both fields.
    /// </summary>
    internal static readonly string RL_NUMBER_CNT =	"RELAYS.relay_number.count";
    internal static readonly string RL_ON_CNT = "RELAYS.on_time.count";
    internal static readonly string RL_OFF_CNT = "RELAYS.off_time.count";
    internal static readonly string RL_MODE_CNT = "RELAYS.lost_mode.count";
    internal static readonly string RL_SHORT_CNT = "RELAYS.short_flag.count";
    internal static readonly string RL_BREAK_CNT = "RELAYS.break_flag.count";
    internal static readonly string RL_THRS_CNT = "RELAYS.threshold.count";


    /// <summary>
    /// This group again uses plain lower-case keys with no dotted prefix.
    /// </summary>
    internal static readonly string NET_NUMBER = "net_number";
    internal static readonly string FREQUENCY = "frequency";
    internal static readonly string INTERVAL = "interval";
    internal static readonly string RETRY = "retry";
    internal static readonly string BINDED = "binded";
    internal static readonly string BIND_INFO = "bind_info";

    /// <summary>
    /// updateSNID reads this key from the linked AU object's parameters, not from the TCO itself.
    /// Only the exact string "1" registers the TCO for analog polling; "true" or " 1" do not.
    /// </summary>
    internal static readonly string REQ_ANL_TEMP = "req_anl_temp";
}
