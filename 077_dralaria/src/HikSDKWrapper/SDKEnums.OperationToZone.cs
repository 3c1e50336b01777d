/*
 * Gives names to the numeric codes of the SDK's fields. There are two kinds: plain enums, where
 * each member is one code, and [Flags] enums, where each member is one bit and bits are tested or
 * combined with bitwise operators. Each enum's underlying type (byte, ushort, int or uint) sets
 * how many bits a value holds. An unchecked cast from a wider integer keeps only the low bits. The
 * types have no behaviour of their own. All are internal except VerifyMethod, which is public and
 * so can be seen outside the assembly.
 */
namespace HikSDKWrapper;

/// <summary>
/// 操作日志次类型
/// </summary>
internal enum OperationMinorEventEnum : uint
{
    /// <summary>
    /// The codes have gaps, such as 81 to 89 and 1051 to 2303. A code in a gap still casts to this
    /// enum without error, but Enum.IsDefined returns false for it and ToString returns its digits.
    /// </summary>
    LOCAL_LOGIN = 80,
    LOCAL_UPGRADE = 90,
    REMOTE_LOGIN = 112,
    REMOTE_LOGOUT = 113,
    REMOTE_ARM = 121,
    REMOTE_DISARM = 122,
    REMOTE_REBOOT = 123,
    REMOTE_UPGRADE = 126,
    REMOTE_CFGFILE_OUTPUT = 134,
    REMOTE_CFGFILE_INTPUT = 135,
    REMOTE_ALARMOUT_OPEN_MAN = 214,
    REMOTE_ALARMOUT_CLOSE_MAN = 215,
    /// <summary>
    /// REMOTE_OPEN_DOOR through REMOTE_ACTUAL_UNGUARD run from 1024 to 1050 with no gaps, which is
    /// 27 codes.
    /// </summary>
    REMOTE_OPEN_DOOR = 1024,
    REMOTE_CLOSE_DOOR = 1025,
    REMOTE_ALWAYS_OPEN = 1026,
    REMOTE_ALWAYS_CLOSE = 1027,
    REMOTE_CHECK_TIME = 1028,
    NTP_CHECK_TIME = 1029,
    REMOTE_CLEAR_CARD = 1030,
    REMOTE_RESTORE_CFG = 1031,
    ALARMIN_ARM = 1032,
    ALARMIN_DISARM = 1033,
    LOCAL_RESTORE_CFG = 1034,
    REMOTE_CAPTURE_PIC = 1035,
    MOD_NET_REPORT_CFG = 1036,
    MOD_GPRS_REPORT_PARAM = 1037,
    MOD_REPORT_GROUP_PARAM = 1038,
    UNLOCK_PASSWORD_OPEN_DOOR = 1039,
    AUTO_RENUMBER = 1040,
    AUTO_COMPLEMENT_NUMBER = 1041,
    NORMAL_CFGFILE_INPUT = 1042,
    NORMAL_CFGFILE_OUTTPUT = 1043,
    CARD_RIGHT_INPUT = 1044,
    CARD_RIGHT_OUTTPUT = 1045,
    LOCAL_USB_UPGRADE = 1046,
    REMOTE_VISITOR_CALL_LADDER = 1047,
    REMOTE_HOUSEHOLD_CALL_LADDER = 1048,
    REMOTE_ACTUAL_GUARD = 1049,
    REMOTE_ACTUAL_UNGUARD = 1050,
    /// <summary>
    /// Each OPERATION_CUSTOMn equals 2303 + n. So OPERATION_CUSTOM1 is 2304 and OPERATION_CUSTOM64
    /// is 2303 + 64 = 2367, and an index n from 1 to 64 becomes its member by casting 2303 + n.
    /// </summary>
    OPERATION_CUSTOM1 = 2304,
    OPERATION_CUSTOM2 = 2305,
    OPERATION_CUSTOM3 = 2306,
    OPERATION_CUSTOM4 = 2307,
    OPERATION_CUSTOM5 = 2308,
    OPERATION_CUSTOM6 = 2309,
    OPERATION_CUSTOM7 = 2310,
    OPERATION_CUSTOM8 = 2311,
    OPERATION_CUSTOM9 = 2312,
    OPERATION_CUSTOM10 = 2313,
    OPERATION_CUSTOM11 = 2314,
    OPERATION_CUSTOM12 = 2315,
    OPERATION_CUSTOM13 = 2316,
    OPERATION_CUSTOM14 = 2317,
    OPERATION_CUSTOM15 = 2318,
    OPERATION_CUSTOM16 = 2319,
    OPERATION_CUSTOM17 = 2320,
    OPERATION_CUSTOM18 = 2321,
    OPERATION_CUSTOM19 = 2322,
    OPERATION_CUSTOM20 = 2323,
    OPERATION_CUSTOM21 = 2324,
    OPERATION_CUSTOM22 = 2325,
    OPERATION_CUSTOM23 = 2326,
    OPERATION_CUSTOM24 = 2327,
    OPERATION_CUSTOM25 = 2328,
    OPERATION_CUSTOM26 = 2329,
    OPERATION_CUSTOM27 = 2330,
    OPERATION_CUSTOM28 = 2331,
    OPERATION_CUSTOM29 = 2332,
    OPERATION_CUSTOM30 = 2333,
    OPERATION_CUSTOM31 = 2334,
    OPERATION_CUSTOM32 = 2335,
    OPERATION_CUSTOM33 = 2336,
    OPERATION_CUSTOM34 = 2337,
    OPERATION_CUSTOM35 = 2338,
    OPERATION_CUSTOM36 = 2339,
    OPERATION_CUSTOM37 = 2340,
    OPERATION_CUSTOM38 = 2341,
    OPERATION_CUSTOM39 = 2342,
    OPERATION_CUSTOM40 = 2343,
    OPERATION_CUSTOM41 = 2344,
    OPERATION_CUSTOM42 = 2345,
    OPERATION_CUSTOM43 = 2346,
    OPERATION_CUSTOM44 = 2347,
    OPERATION_CUSTOM45 = 2348,
    OPERATION_CUSTOM46 = 2349,
    OPERATION_CUSTOM47 = 2350,
    OPERATION_CUSTOM48 = 2351,
    OPERATION_CUSTOM49 = 2352,
    OPERATION_CUSTOM50 = 2353,
    OPERATION_CUSTOM51 = 2354,
    OPERATION_CUSTOM52 = 2355,
    OPERATION_CUSTOM53 = 2356,
    OPERATION_CUSTOM54 = 2357,
    OPERATION_CUSTOM55 = 2358,
    OPERATION_CUSTOM56 = 2359,
    OPERATION_CUSTOM57 = 2360,
    OPERATION_CUSTOM58 = 2361,
    OPERATION_CUSTOM59 = 2362,
    OPERATION_CUSTOM60 = 2363,
    OPERATION_CUSTOM61 = 2364,
    OPERATION_CUSTOM62 = 2365,
    OPERATION_CUSTOM63 = 2366,
    OPERATION_CUSTOM64 = 2367,
}

/// <summary>
/// 输出模块类型
/// </summary>
internal enum OutModuleType : byte
{
    /// <summary>
    /// Numbering starts at 1, so a zero byte names no member, and zero is also
    /// default(OutModuleType).
    /// </summary>
    LOCAL_TRIGGER = 1,
    FOUR_WAY_TRIGGER = 2,
    EIGHT_WAY_TRIGGER = 3,
    ONE_REGION_TRIGGER = 4,
    THIRTY_TWO_REGION_TRIGGER = 5,
    ONE_DOOR_CONTROLLER = 6,
    TWO_DOORS_CONTROLLER = 7,
    FOUR_DOORS_CONTROLLER = 8,
    TWO_WAY_TRIGGER = 9,
}

/// <summary>
/// 输出工作模式
/// </summary>
internal enum OutWorkMode : byte
{
    /// <summary>
    /// LINK is 0, so a field that was never set reads as LINK.
    /// </summary>
    LINK = 0,
    ASSOCIATE = 1,
}

/// <summary>
/// 输出控制状态
/// </summary>
internal enum OutputControlState : int
{
    /// <summary>
    /// This enum is backed by int rather than byte, so a value takes four bytes. OFF is 0 and is
    /// the default.
    /// </summary>
    OFF = 0,
    ON = 1,
}

/// <summary>
/// 全局事件
/// </summary>
[Flags]
internal enum OverallEvent : uint
{
    /// <summary>
    /// Each member is its own bit, so several events share one value. For example, AC_DISCONNECTION
    /// | LOW_BATTERY is 1 + 2 = 3, and (value &amp; LOW_BATTERY) != 0 tests one bit. Bits from 32
    /// upward have no name, and ToString on a value with any unnamed bit returns the plain number.
    /// </summary>
    AC_DISCONNECTION = 1,
    LOW_BATTERY = 2,
    PHONE_LINE_DISCONNECTION = 4,
    WIRED_NETWORK_EXCEPTION = 8,
    WIRELESS_NETWORK_EXCEPTION = 16,
}

/// <summary>
/// 极性
/// </summary>
internal enum Polarity : byte
{
    /// <summary>
    /// CATHODE is 0, so a zeroed field reads as CATHODE.
    /// </summary>
    CATHODE = 0,
    ANODE = 1,
}

/// <summary>
/// 供电状态
/// </summary>
internal enum PowerSupplyStatus : byte
{
    /// <summary>
    /// No member is 0, so a zeroed field holds a value with no name.
    /// </summary>
    ALTERNATING_CURRENT_SUPPLY = 1,
    BATTERY_SUPPLY = 2,
}

/// <summary>
/// 远程核验
/// </summary>
internal enum RemoteCheckV20 : byte
{
    /// <summary>
    /// INVALID is 0, so a zeroed field reads as INVALID rather than NOT_NEED or NEED.
    /// </summary>
    INVALID = 0,
    NOT_NEED = 1,
    NEED = 2,
}

/// <summary>
/// 设备报警信息返回版本
/// </summary>
internal enum RetDevInfoVersion : byte
{
    /// <summary>
    /// Only 0 and 1 are named, so any other byte cast to this enum is undefined.
    /// </summary>
    COMM_ALARM_DEVICE = 0,
    COMM_ALARM_DEVICE_V40 = 1,
}

/// <summary>
/// 视频质量诊断报警返回类型
/// </summary>
internal enum RetVQDAlarmType : byte
{
    NET_DVR_VQD_DIAGNOSE_INFO = 0,
    NET_DVR_VQD_ALARM = 1,
}

/// <summary>
/// 报警信息返回版本
/// </summary>
internal enum RetrunAlarmTypeV40 : byte
{
    V30_PLUS = 0,
    V40 = 1,
}

/// <summary>
/// 权限类型
/// </summary>
internal enum RightTypesEnum : byte
{
    CARD_RIGHT = 0,
    QR_RIGHT = 1,
    BLUETOOTH_RIGHT = 2,
}

/// <summary>
/// 防区探测器类型
/// </summary>
internal enum SDKAlarmZoneTypeEnum : byte
{
    /// <summary>
    /// Codes 5 to 10 have no name: after PASSIVE_INFRARED at 4, the next member is GAS at 11.
    /// </summary>
    MANUAL = 0,
    MAGNETIC = 1,
    SMOKE = 2,
    ACTIVE_INFRARED = 3,
    PASSIVE_INFRARED = 4,
    GAS = 11,
}

/// <summary>
/// 报警消息类型
/// </summary>
internal enum SDKAlarmsEnum : uint
{
    /// <summary>
    /// Members are not listed in numeric order, and each code appears only once. Enum.GetValues
    /// returns them in ascending order, not in source order. A code not in the list still casts to
    /// the enum, but Enum.IsDefined reports false and a switch over the members reaches its default
    /// branch.
    /// </summary>
    ALARM_RULE = 4354,
    ALARM_PDC = 4355,
    RULE_INFO_UPLOAD = 4359,
    ALARM_FACE = 4358,
    UPLOAD_FACESNAP_RESULT = 4370,
    FACECAPTURE_STATISTICS_RESULT = 4394,
    SNAP_MATCH_ALARM = 10498,
    ALARM_FACE_DETECTION = 16400,
    ALARM_TARGET_LEFT_REGION = 16401,
    PEOPLE_DETECTION_UPLOAD = 16404,
    VCA_ALARM = 18835,
    ALARM_VQD_EX = 4374,
    SCENECHANGE_DETECTION_UPLOAD = 4400,
    CROSSLINE_ALARM = 4401,
    ALARM_AUDIOEXCEPTION = 4432,
    ALARM_DEFOCUS = 4433,
    UPLOAD_HEATMAP_RESULT = 16392,
    FIREDETECTION_ALARM = 18833,
    THERMOMETRY_DIFF_ALARM = 21009,
    THERMOMETRY_ALARM = 21010,
    ALARM_SHIPSDETECTION = 17697,
    ALARM_AID = 4368,
    ALARM_TPS = 4369,
    ALARM_TFS = 4371,
    ALARM_TPS_V41 = 4372,
    ALARM_AID_V41 = 4373,
    UPLOAD_PLATE_RESULT = 10240,
    ITS_PLATE_RESULT = 12368,
    ITS_TRAFFIC_COLLECT = 12369,
    ITS_BLACKLIST_ALARM = 12375,
    VEHICLE_CONTROL_LIST_DSALARM = 12376,
    VEHICLE_CONTROL_ALARM = 12377,
    FIRE_ALARM = 12384,
    VEHICLE_RECOG_RESULT = 12386,
    ALARM_SENSORINFO_UPLOAD = 12407,
    ALARM_CAPTURE_UPLOAD = 12408,
    ITS_RADARINFO = 12409,
    SIGNAL_LAMP_ABNORMAL = 12416,
    ALARM_TPS_REAL_TIME = 12417,
    ALARM_TPS_STATISTICS = 12418,
    ITS_ROAD_EXCEPTION = 17664,
    ITS_EXTERNAL_CONTROL_ALARM = 17696,
    ITS_GATE_FACE = 12371,
    ITS_GATE_ALARMINFO = 12385,
    GATE_CHARGEINFO_UPLOAD = 12388,
    TME_VEHICLE_INDENTIFICATION = 12389,
    GATE_CARDINFO_UPLOAD = 12390,
    ALARM_WIRELESS_INFO = 4651,
    ALARM_ALARMHOST = 4357,
    SENSOR_VALUE_UPLOAD = 4384,
    SENSOR_ALARM = 4385,
    SWITCH_ALARM = 4386,
    ALARMHOST_EXCEPTION = 4387,
    ALARMHOST_SAFETYCABINSTATE = 4389,
    ALARMHOST_ALARMOUTSTATUS = 4390,
    ALARMHOST_CID_ALARM = 4391,
    ALARMHOST_EXTERNAL_DEVICE_ALARM = 4392,
    ALARMHOST_DATA_UPLOAD = 4393,
    ALARM = 4352,
    ALARM_V30 = 16384,
    ALARM_V40 = 16391,
    IPCCFG = 16385,
    IPCCFG_V31 = 16386,
    IPC_AUXALARM_RESULT = 10272,
    ALARM_DEVICE = 16388,
    ALARM_DEVICE_V40 = 16393,
    ALARM_CVR = 16389,
    TRADEINFO = 5376,
    ALARM_HOT_SPARE = 16390,
    ALARM_BUTTON_DOWN_EXCEPTION = 4434,
    ALARM_ACS = 20482,
    ID_INFO_ALARM = 20992,
    PASSNUM_INFO_ALARM = 20993,
    SCREEN_ALARM = 20480,
    ALARM_LCD = 20497,
    UPLOAD_VIDEO_INTERCOM_EVENT = 4402,
    ALARM_VIDEO_INTERCOM = 4403,
    ALARM_DEC_VCA = 20496,
    GISINFO_UPLOAD = 16402,
    VANDALPROOF_ALARM = 16403,
    ALARM_STORAGE_DETECTION = 16405,
    CONFERENCE_CALL_ALARM = 20498,
    ALARM_ALARMGPS = 4610,
    ALARM_SWITCH_CONVERT = 20484,
    PANORAMIC_LINKAGE_ALARM = 21011,
    ALARM_VQD = 24576,
    PUSH_UPDATE_RECORD_INFO = 24577,
    SWITCH_LAMP_ALARM = 24578,
    INQUEST_ALARM = 24581,
    VIDEO_PARKING_POLE_ALARM = 24582,
    GPS_STATUS_ALARM = 24592,
    BASE_STATION_INFO_ALARM = 24593,
    ALARM_SUBSCRIBE_EVENT = 24594,
    FACESNAP_RAWDATA_ALARM = 24597,
    CLUSTER_ALARM = 24608,
    ISAPI_ALARM = 24585,
}

/// <summary>
/// 认证结果
/// </summary>
internal enum SDKAuthResultEnum : byte
{
    /// <summary>
    /// INVALID is 0, so a zeroed result reads as INVALID and never as SUCCESS or FAILED by
    /// accident.
    /// </summary>
    INVALID = 0,
    SUCCESS = 1,
    FAILED = 2,
}

/// <summary>
/// 认证方式
/// </summary>
internal enum SDKAuthTypeEnum : byte
{
    /// <summary>
    /// This is not a Flags enum, so FINGERPRINT | FACE gives 3, which is not a named member.
    /// </summary>
    INVALID = 0,
    FINGERPRINT = 1,
    FACE = 2,
}

/// <summary>
/// 门控制命令
/// </summary>
internal enum SDKGatewayCtrlCmdEnum : uint
{
    /// <summary>
    /// Backed by uint, and the four commands are the contiguous codes 0 to 3.
    /// </summary>
    CLOSE = 0,
    OPEN = 1,
    REMAIN_OPEN = 2,
    REMAIN_CLOSE = 3,
}

/// <summary>
/// 门编号
/// </summary>
internal enum SDKGatewayNumberEnum : int
{
    /// <summary>
    /// ALL is -1, which needs a signed type; this is why the enum is backed by int. A byte could
    /// not hold it.
    /// </summary>
    ALL = -1,
    FIRST = 1,
    SECOND = 2,
    THIRD = 3,
    FOURTH = 4,
}

/// <summary>
/// 可视对讲报警类型
/// </summary>
internal enum SDKIComAlarmTypesEnum : byte
{
    /// <summary>
    /// The codes run without gaps from 0 to 16, and ICOM_INVALID at 0 is the default.
    /// </summary>
    ICOM_INVALID = 0,
    ZONE_ALARM = 1,
    TAMPERING_ALARM = 2,
    DURESS_ALARM = 3,
    PWD_OPEN_OVERTIME = 4,
    DOOR_NOT_OPEN = 5,
    DOOR_NOT_CLOSE = 6,
    SOS_PANIC = 7,
    ICOM_ALARM = 8,
    SMART_DURESS_FINGER = 9,
    SMART_DURESS_PWD = 10,
    SMART_DURESS_TAMPER = 11,
    SMART_LOCK_UP = 12,
    SMART_LOW_BATTER = 13,
    BLACKLIST = 14,
    SMART_LOCK_LOST = 15,
    ACS_TAMPER = 16,
}

/// <summary>
/// 可视对讲事件类型
/// </summary>
internal enum SDKIComEventTypesEnum : byte
{
    /// <summary>
    /// The codes run without gaps from 0 to 6, and ICOM_INVALID at 0 is the default.
    /// </summary>
    ICOM_INVALID = 0,
    ICOM_UNLOCK = 1,
    ICOM_RECEIPT = 2,
    ICOM_AUTH_INFO = 3,
    ICOM_PLATE_INFO = 4,
    ILLEGAL_CARD = 5,
    ISSUED_CARD_LOG = 6,
}

/// <summary>
/// 日志主类型
/// </summary>
internal enum SDKLogMajorTypesEnum : uint
{
    /// <summary>
    /// MAJOR_ALL is 0, so a zeroed field reads as MAJOR_ALL.
    /// </summary>
    MAJOR_ALL = 0,
    MAJOR_ALARM = 1,
    MAJOR_EXCEPTION = 2,
    MAJOR_OPERATION = 3,
    MAJOR_INFORMATION = 4,
    MAJOR_EVENT = 5,
}

/// <summary>
/// 日志查询方式
/// </summary>
internal enum SDKRLogTypesEnum : int
{
    /// <summary>
    /// RLOG_BY_TIME_AND_TYPE is 3, which equals RLOG_BY_TYPE | RLOG_BY_TIME (1 | 2). The enum is
    /// not marked Flags, though, so 3 is simply its own named code.
    /// </summary>
    RLOG_ALL = 0,
    RLOG_BY_TYPE = 1,
    RLOG_BY_TIME = 2,
    RLOG_BY_TIME_AND_TYPE = 3,
}

/// <summary>
/// 开锁方式
/// </summary>
internal enum SDKUnlockTypeEnum : byte
{
    /// <summary>
    /// The codes run from 1 to 9 and there is no member for 0, so
    /// default(SDKUnlockTypeEnum).ToString() returns "0".
    /// </summary>
    PASSWORD = 1,
    HIJACKING = 2,
    CARD = 3,
    HOUSEHOLDER = 4,
    CENTER_PLATFORM = 5,
    BLUETOOTH = 6,
    QR_CODE = 7,
    FACE = 8,
    FINGERPRINT = 9,
}

/// <summary>
/// 用户类型
/// </summary>
internal enum SDKUserTypesEnum : byte
{
    USER_GENERAL = 0,
    USER_ADMIN = 1,
}

/// <summary>
/// 防护舱支持的配置
/// </summary>
[Flags]
internal enum SafetyCabinSupport : ushort
{
    /// <summary>
    /// Backed by ushort, with five bits named from 1 to 16. A value with all five set is 31, and
    /// bits 32 and up have no name.
    /// </summary>
    SAFETY_CABIN_OPERATING_MODE_CONFIG = 1,
    HUMAN_SIGNAL_SENSOR_TYPE_CONFIG = 2,
    CURTAIN_SENSOR_PARAMETER_CONFIG = 4,
    IR_SENSOR_PARAMETER_CONFIG = 8,
    SAFETY_CABIN_USAGE_TIMEOUT_CONFIG = 16,
}

/// <summary>
/// 排班计划类型
/// </summary>
internal enum SchedulePlanTypesEnum : byte
{
    NO_MEAN = 0,
    PERSONAL = 1,
    DEPARTMENT = 2,
}

/// <summary>
/// 自读取模式
/// </summary>
internal enum SelfReadMode : byte
{
    EXTERNAL_FILE = 0,
    INTERNAL_DATA = 1,
}

/// <summary>
/// 子系统事件
/// </summary>
[Flags]
internal enum SubSystemEvent : uint
{
    /// <summary>
    /// There are six single-bit members. For example, ARMING | ALARM is 4 + 16 = 20, and
    /// CLEAR_ALARM_MEMORY (32) is the highest named bit.
    /// </summary>
    ENTER_DELAY = 1,
    EXIT_DELAY = 2,
    ARMING = 4,
    DISARMING = 8,
    ALARM = 16,
    CLEAR_ALARM_MEMORY = 32,
}

/// <summary>
/// 设备能力 1
/// </summary>
[Flags]
internal enum Support1Enum : byte
{
    /// <summary>
    /// All eight bits of the byte are named, so every byte value splits fully into names. For
    /// example, 36 is RTSP_OVER_HTTP (32) plus ARMING_PRIORITY (4).
    /// </summary>
    SNMP_V30 = 1,
    DISTINGUISH_BETWEEN_PLAYBACK_AND_DOWNLOAD = 2,
    ARMING_PRIORITY = 4,
    ARMING_TIME_PERIOD_EXTENSION = 8,
    MULTI_DISKS = 16,
    RTSP_OVER_HTTP = 32,
    DELAY_LIVE_PREVIEW = 64,
    NET_DVR_IPPARACFG_V40_IN_ADDITION = 128,
}

/// <summary>
/// 设备能力 2
/// </summary>
[Flags]
internal enum Support2Enum : byte
{
    /// <summary>
    /// Bits 8 and 16 have no name, and neither does 128. A byte such as 9 (1 + 8) therefore prints
    /// as "9" rather than as member names.
    /// </summary>
    GET_THE_STREAM_BY_URL = 1,
    FTPV40 = 2,
    ANR = 4,
    GET_SINGLE_ITEM_OF_DEVICE_STATUS = 32,
    STREAM_ENCRYT = 64,
}

/// <summary>
/// 设备能力 3
/// </summary>
[Flags]
internal enum Support3Enum : byte
{
    /// <summary>
    /// Bits 2, 64 and 128 have no name. For example, 5 splits into MULTI_STREAM (1) and
    /// CONFIGURATION_BY_GROUP (4).
    /// </summary>
    MULTI_STREAM = 1,
    CONFIGURATION_BY_GROUP = 4,
    USE_DELAY_PREVIEW = 8,
    GETTING_ALARMHOST_MAIN_STATUS_V40 = 16,
    GETTING_STREAM_BY_DDNS = 32,
}

/// <summary>
/// 设备能力 4
/// </summary>
[Flags]
internal enum Support4Enum : byte
{
    /// <summary>
    /// Only bits 1 and 16 are named, so testing for support means masking with one of them, for
    /// example (value &amp; MOUNT_NETWORK_HARD_DISK) != 0.
    /// </summary>
    ALL_TYPE_OF_STREAM = 1,
    MOUNT_NETWORK_HARD_DISK = 16,
}

/// <summary>
/// 设备能力 5
/// </summary>
[Flags]
internal enum Support5Enum : byte
{
    /// <summary>
    /// Only bits 1 and 4 are named. A value of 5 has both set.
    /// </summary>
    W_EVENT_TYPE_EX = 1,
    SENCE_EXPEND = 4,
}

/// <summary>
/// 设备能力 7
/// </summary>
[Flags]
internal enum Support7Enum : byte
{
    /// <summary>
    /// All eight bits are named, and MESSAGE_ENCRYPTION holds the top bit, 128.
    /// </summary>
    INTER_VCA_RULECFG_V42_EXTENSION = 1,
    HVT_IPC_MODE_EXPANSION = 2,
    BACK_LOCK_TIME = 4,
    SET_THE_PAN_PTZ_POSITION = 8,
    DUAL_SYSTEM_UPGRADE_BACKUP = 16,
    OSD_CHARACTER_OVERLAY_V50 = 32,
    MASTER_SLAVE_TRACKING = 64,
    MESSAGE_ENCRYPTION = 128,
}

/// <summary>
/// 设备能力
/// </summary>
[Flags]
internal enum SupportEnum : byte
{
    /// <summary>
    /// All eight bits are named. SUPPORTS_RTP_OVER_RTSP is the top bit, 128.
    /// </summary>
    INTELLIGENT_SEARCHING = 1,
    BACKUP = 2,
    GETTING_ABILITY_OF_COMPRESSION_PARAMETERS = 4,
    MULTI_NETWORK_CARD = 8,
    SADP = 16,
    RAID_CARD = 32,
    IP_SAN_CONTENT_SEARCHING = 64,
    SUPPORTS_RTP_OVER_RTSP = 128,
}

/// <summary>
/// 支持的语言
/// </summary>
[Flags]
internal enum SupportLanguageEnum : byte
{
    /// <summary>
    /// Both languages together give 3.
    /// </summary>
    CHINESE = 1,
    ENGLISH = 2,
}

/// <summary>
/// 支持的码流
/// </summary>
[Flags]
internal enum SupportOfMultiStreamEnum : byte
{
    /// <summary>
    /// MAIN_STREAM | SUB_STREAM is 64 + 128 = 192. Bits 4, 8, 16 and 32 have no name.
    /// </summary>
    THIRD_STREAM = 1,
    FORTH_STREAM = 2,
    MAIN_STREAM = 64,
    SUB_STREAM = 128,
}

/// <summary>
/// 端子工作模式
/// </summary>
internal enum TerminalOperationMode : byte
{
    /// <summary>
    /// ANTI_CUT_SHORT_CIRCUIT is 0, so a zeroed field reads as that mode, not as NORMAL.
    /// </summary>
    ANTI_CUT_SHORT_CIRCUIT = 0,
    NORMAL = 1,
}

/// <summary>
/// 测温单位
/// </summary>
internal enum ThermometryUnit : byte
{
    /// <summary>
    /// Three contiguous codes from 0 to 2. CELSIUS is the default.
    /// </summary>
    CELSIUS = 0,
    FAHRENHEIT = 1,
    KELVIN = 2,
}

/// <summary>
/// 超时处理方式
/// </summary>
internal enum TimeOutMethod : byte
{
    TRIGGER = 0,
    RECOVERY = 1,
}

/// <summary>
/// 上传报告通道
/// </summary>
internal enum UploadReportChannelsEnum : byte
{
    /// <summary>
    /// INVALID is 0, and the two central groups are 2 and 3, not 1 and 2.
    /// </summary>
    INVALID = 0,
    ARMING_INFORMATION = 1,
    CENTRAL_GROUP_1 = 2,
    CENTRAL_GROUP_2 = 3,
}

/// <summary>
/// 验证方式
/// </summary>
public enum VerifyMethod : byte
{
    /// <summary>
    /// This is not a Flags enum: each combination has its own code. For example, CARD_AND_PASS is
    /// 2, while CARD | PASSWORD is 1 | 3 = 3, which is PASSWORD itself. This is the only public
    /// enum here.
    /// </summary>
    INVAILD = 0,
    CARD = 1,
    CARD_AND_PASS = 2,
    PASSWORD = 3,
    CARD_OR_PASS = 4,
    FINGERPRINT = 5,
    FINGERPRINT_AND_PASSWD = 6,
    FINGERPRINT_OR_SWIPE_CARD = 7,
    FINGERPRINT_AND_SWIPE_CARD = 8,
    FINGERPRINT_AND_PASSWD_AND_SWIPE_CARD = 9,
    FACE_OR_FINGERPRINT_OR_SWIPE_CARD_OR_PASSWORD = 10,
    FACE_AND_FINGERPRINT = 11,
    FACE_AND_PASSWORD = 12,
    FACE_AND_SWIPE_CARD = 13,
    FACE = 14,
    EMPLOYEE_NO_AND_PASSWORD = 15,
    FINGERPRINT_OR_PASSWORD = 16,
    EMPLOYEE_NO_AND_FINGERPRINT = 17,
    EMPLOYEE_NO_AND_FINGERPRINT_AND_PASSWORD = 18,
    FACE_AND_FINGERPRINT_AND_SWIPE_CARD = 19,
    FACE_AND_PASSWORD_AND_FINGERPRINT = 20,
    EMPLOYEE_NO_AND_FACE = 21,
    FACE_OR_FACE_AND_SWIPE_CARD = 22,
    FINGERPRINT_OR_FACE = 23,
    CARD_OR_FACE_OR_PASSWORD = 24,
    CARD_OR_FACE = 25,
    CARD_OR_FACE_OR_FINGERPRINT = 26,
    CARD_OR_FINGERPRINT_OR_PASSWORD = 27,
}

/// <summary>
/// 口罩佩戴状态
/// </summary>
internal enum WearMaskEnum : byte
{
    /// <summary>
    /// INVALID (0) and UNKNOWN (1) are separate codes, so a zeroed field is not read as UNKNOWN.
    /// </summary>
    INVALID = 0,
    UNKNOWN = 1,
    NO = 2,
    YES = 3,
}

/// <summary>
/// 防区电阻
/// </summary>
internal enum ZoneResistor : byte
{
    /// <summary>
    /// CUSTOM is 255, the largest byte value, and bytes 6 to 254 have no name.
    /// </summary>
    INVALID = 0,
    RES_2_POINT_2 = 1,
    RES_3_POINT_3 = 2,
    RES_4_POINT_7 = 3,
    RES_5_POINT_6 = 4,
    RES_8_POINT_2 = 5,
    CUSTOM = 255,
}

/// <summary>
/// 防区信号类型
/// </summary>
internal enum ZoneSignalType : byte
{
    WIRED = 0,
    WIRELESS = 1,
}

/// <summary>
/// 防区类型
/// </summary>
internal enum ZoneTypesEnum : byte
{
    /// <summary>
    /// Codes run without gaps from 0 to 14, and then SHIELD_ZONE sits apart at 255, the largest
    /// byte value.
    /// </summary>
    INSTANT_ZONE = 0,
    ZONE_24_HOUR = 1,
    DELAY_ZONE = 2,
    INTERNAL_ZONE = 3,
    KEY_ZONE = 4,
    FIRE_ALARM_ZONE = 5,
    PERIMETER_ZONE = 6,
    ZONE_24_HOUR_SILENCE = 7,
    ZONE_24_HOUR_AUXILIARY = 8,
    ZONE_24_HOUR_VIBRATION = 9,
    EMERGENCY_DOOR_OPEN = 10,
    EMERGENCY_DOOR_CLOSED_ZONE = 11,
    TIMEOUT_ZONE = 12,
    EMERGENCY_ZONE = 13,
    GAS_ZONE = 14,
    SHIELD_ZONE = 255,
}
