/*
 * Holds the driver's constants: metadata, settings keys, node type names, state and event codes,
 * action names, message type numbers and a logging event id. UnitExtension compares these strings
 * against unit settings, InternalType values and state collections. It also lowercases each state
 * code to look up the localized state name. Changing a value therefore changes every lookup that
 * uses it.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.punktir_a.module.consts;

public static class Constants
{
	#region Метаданные
	internal const string ASM = "dralaria.driver.punktir_a";

	/// <summary>
	/// Interpolates ROOT, which is declared further down. A constant interpolated string may
	/// reference another string constant regardless of declaration order, so OWNER has the same
	/// value as ROOT.
	/// </summary>
	internal const string OWNER = $"{ROOT}";
	internal const string VERSION = "1.0.0";
	internal const string BRAND = "Avgit";
	internal const string MODEL = "Punktir-A";
	#endregion Метаданные

	#region Параметры
	internal const string ROOT = $"AX_PUNKTIR_A_ROOT";
	/// <summary>
	/// Key that ValidateConfigUid reads from the root's Settings and compares against an incoming
	/// configuration GUID.
	/// </summary>
	internal const string PARAM_CONFIG_GUID = "param_config_guid";
	internal const string PARAM_VERSION = "param_version";
	internal const string PARAM_ADDRESS = "param_address";
	internal const string PARAM_PORT = "param_port";
	internal const string PARAM_EVENT_PORT = "param_event_port";
	/// <summary>
	/// Its value is "password", without the param_ prefix that the neighbouring keys carry, so any
	/// settings lookup must use this exact spelling.
	/// </summary>
	internal const string PARAM_PASSWORD = "password";
	internal const string PARAM_CODE = "param_code";
	internal const string PARAM_ITEM_TYPE = "param_item_type";
	internal const string PARAM_ITEM_KEY = "param_item_key";
	internal const string PARAM_PARENT_ITEM_KEY = "param_parent_item_key";
	internal const string PARAM_NAME = "param_name";
	/// <summary>
	/// GetId reads this key as a long with -1 as the fallback. Parent and segment ids are taken
	/// from it.
	/// </summary>
	internal const string PARAM_ADDR = "param_addr";
	/// <summary>
	/// GetControllerType reads this key with an empty-string fallback. The four keys below add the
	/// suffixes 0 to 3 to the same base, one each for LKA, MVA, KZA and RMU.
	/// </summary>
	internal const string PARAM_STRING_ITEM_TYPE = "param_string_item_type";
	internal const string PARAM_STRING_ITEM_TYPE_LKA = "param_string_item_type_0";
	internal const string PARAM_STRING_ITEM_TYPE_MVA = "param_string_item_type_1";
	internal const string PARAM_STRING_ITEM_TYPE_KZA = "param_string_item_type_2";
	internal const string PARAM_STRING_ITEM_TYPE_RMU = "param_string_item_type_3";
	internal const string PARAM_LINE_ADDR = "param_line_addr";

	internal const string PARAM_IP_ADDR = "param_ip_addr";
	internal const string PARAM_INT_IP_ADDR = "param_int_ip_addr";
	internal const string PARAM_SERIAL_NO = "param_serial_no";
	internal const string PARAM_MASTER = "param_master";
	internal const string PARAM_LOOP_TYPE = "param_loop_type";
	internal const string PARAM_RELAY_COUNT = "param_relay_count";
	#endregion Параметры

	#region Узлы
	/// <summary>
	/// These are values of a unit's InternalType. UnitExtension matches the controller line, sensor
	/// line, sensor and input names as inline string literals, not through these constants, so the
	/// literals and these values must stay identical.
	/// </summary>
	internal const string TYPE_PUNKTIR_A_SECURITY_SEGMENT = "AX_PUNKTIR_A_SECURITY_SEGMENT";
	internal const string TYPE_PUNKTIR_A_CONTROLLER_LINE = "AX_PUNKTIR_A_CONTROLLER_LINE";
	internal const string TYPE_PUNKTIR_A_SENSOR_LINE = "AX_PUNKTIR_A_SENSOR_LINE";
	internal const string TYPE_PUNKTIR_A_CONTROLLER = "AX_PUNKTIR_A_CONTROLLER";
	internal const string TYPE_PUNKTIR_A_SCP_MODULE = "AX_PUNKTIR_A_SCP_MODULE";
	internal const string TYPE_PUNKTIR_A_SENSOR = "AX_PUNKTIR_A_SENSOR";
	internal const string TYPE_PUNKTIR_A_OUTPUT = "AX_PUNKTIR_A_OUTPUT";
	internal const string TYPE_PUNKTIR_A_INPUT = "AX_PUNKTIR_A_INPUT";
	#endregion Узлы

	#region Состояния

    /// <summary>
    /// State codes are stored in a unit's state collection. UnitExtension lowercases each code to
    /// use as the localizer key, so STATE_CONNECTED is looked up as state_connected.
    /// </summary>
    internal const string STATE_CONNECTED = "STATE_CONNECTED";
    internal const string STATE_DISCONNECTED = "STATE_DISCONNECTED";
    internal const string STATE_UNSYNCHRONIZED = "STATE_UNSYNCHRONIZED";
    internal const string STATE_UNKNOWN = "STATE_UNKNOWN";
    internal const string STATE_NONEXISTENT_DEVICE = "STATE_NONEXISTENT_DEVICE";
	internal const string STATE_DISABLED = "STATE_DISABLED";
	internal const string STATE_DISARMED = "STATE_DISARMED";
	internal const string STATE_NORMAL = "STATE_NORMAL";

	/// <summary>
	/// From here on several values drop the STATE_ prefix and equal the matching EVENT_ constants.
	/// For example, STATE_ALARM and EVENT_ALARM are both "ALARM", so a state code and an event code
	/// with that text are the same string.
	/// </summary>
	internal const string STATE_NORMALLY_ACTIVE = "NORMALLY_ACTIVE";
	internal const string STATE_ALARMINGLY_ACTIVE = "ALARMINGLY_ACTIVE";
	/// <summary>
	/// getAlarmLevel gives Critical to STATE_ALARM, both channel alarms, cable break, short
	/// circuit, ALARMINGLY_ACTIVE, LKA_CASE_OPENED and LKA_BREAK_LINE_OF_MODULES. Every other state
	/// code here is set at Normal level.
	/// </summary>
	internal const string STATE_ALARM = "ALARM";
	internal const string STATE_ALARM_ON_VIBRATION_CHANNEL = "ALARM_ON_VIBRATION_CHANNEL";
	internal const string STATE_ALARM_ON_IR_CHANNEL = "ALARM_ON_IR_CHANNEL";
	/// <summary>
	/// The constant name lacks ALARM, but its value STATE_ALARM_OUTPUT_ACTIVATION contains it.
	/// Matching is done on the value.
	/// </summary>
	internal const string STATE_OUTPUT_ACTIVATION = "STATE_ALARM_OUTPUT_ACTIVATION";
	internal const string STATE_CABLE_BREAK = "CABLE_BREAK";
	internal const string STATE_SHORT_CIRCUIT = "SHORT_CIRCUIT";

	internal const string STATE_OPEN = "STATE_OPEN";
	internal const string STATE_CLOSED = "STATE_CLOSED";

	internal const string STATE_MANUAL_MODE = "STATE_MANUAL_MODE";
	internal const string STATE_AUTO_MODE = "STATE_AUTO_MODE";

	/// <summary>
	/// These two codes lack the STATE_ prefix and are the same strings as EVENT_LKA_CASE_OPENED and
	/// EVENT_LKA_BREAK_LINE_OF_MODULES. The fault codes after them keep the prefix.
	/// </summary>
	internal const string STATE_LKA_CASE_OPENED = "LKA_CASE_OPENED";
	internal const string STATE_LKA_BREAK_LINE_OF_MODULES = "LKA_BREAK_LINE_OF_MODULES";
	internal const string STATE_LKA_LINE_CONFIGURATION_ERROR = "STATE_LKA_LINE_CONFIGURATION_ERROR";
	internal const string STATE_LKA_POWER_SUPPLY_ERROR = "STATE_LKA_POWER_SUPPLY_ERROR";
	internal const string STATE_LKA_MODULE_LINE_POWER_SUPPLY_ERROR = "STATE_LKA_MODULE_LINE_POWER_SUPPLY_ERROR";
	internal const string STATE_LKA_EVENT_MEMORY_ERROR = "STATE_LKA_EVENT_MEMORY_ERROR";
	internal const string STATE_LKA_DATA_ERROR = "STATE_LKA_DATA_ERROR";
	internal const string STATE_LKA_POWER_SUPPLY_VOLTAGE_ERROR = "STATE_LKA_POWER_SUPPLY_VOLTAGE_ERROR";
	internal const string STATE_LKA_BATTERY_VOLTAGE_ERROR = "STATE_LKA_BATTERY_VOLTAGE_ERROR";
	internal const string STATE_MODULE_POWER_ERROR = "STATE_MODULE_POWER_ERROR";
	internal const string STATE_MODULE_DATA_ERROR = "STATE_MODULE_DATA_ERROR";
	internal const string STATE_MODULE_ACCELEROMETER_ERROR = "STATE_MODULE_ACCELEROMETER_ERROR";
	internal const string STATE_MODULE_IR_RECEIVER_ERROR = "STATE_MODULE_IR_RECEIVER_ERROR";
	internal const string STATE_MODULE_LINE_SECTION_FAULTY = "STATE_MODULE_LINE_SECTION_FAULTY";
	#endregion Состояния

	#region События
	/// <summary>
	/// Unlike the matching state codes, most LKA and module fault events use shortened values such
	/// as EVENT_LKA_DATA_ER. For those faults the event string differs from the state string.
	/// </summary>
	internal const string EVENT_SYS_INFO = "SYS_INFO";
    internal const string EVENT_CONNECTED = "EVENT_CONNECTED";
    internal const string EVENT_DISCONNECTED = "EVENT_DISCONNECTED";
    internal const string EVENT_UNKNOWN = "EVENT_UNKNOWN";
    internal const string EVENT_NONEXISTENT_DEVICE = "EVENT_NONEXISTENT_DEVICE";
    internal const string EVENT_DISABLED = "EVENT_DISABLED";
    internal const string EVENT_DISARMED = "EVENT_DISARMED";
    internal const string EVENT_NORMAL = "EVENT_NORMAL";

    internal const string EVENT_ACTIVE = "ACTIVE";
    internal const string EVENT_ALARM = "ALARM";
    internal const string EVENT_ALARM_ON_VIBRATION_CHANNEL = "ALARM_ON_VIBRATION_CHANNEL";
    internal const string EVENT_ALARM_ON_IR_CHANNEL = "ALARM_ON_IR_CHANNEL";
    internal const string EVENT_OUTPUT_ACTIVATION = "EVENT_OUTPUT_ACTIVATION";
    internal const string EVENT_CABLE_BREAK = "CABLE_BREAK";
    internal const string EVENT_SHORT_CIRCUIT = "SHORT_CIRCUIT";

    internal const string EVENT_OPEN = "EVENT_OPEN";
    internal const string EVENT_CLOSED = "EVENT_CLOSED";

    internal const string EVENT_MANUAL_MODE = "EVENT_MANUAL_MODE";
    internal const string EVENT_AUTO_MODE = "EVENT_AUTO_MODE";

	internal const string EVENT_LKA_CASE_OPENED = "LKA_CASE_OPENED";
	internal const string EVENT_LKA_BREAK_LINE_OF_MODULES = "LKA_BREAK_LINE_OF_MODULES";
	internal const string EVENT_LKA_LINE_CONFIGURATION_ERROR = "EVENT_LKA_LINE_CONFIG_ER";
	internal const string EVENT_LKA_POWER_SUPPLY_ERROR = "EVENT_LKA_POWER_SUPPLY_ER";
	internal const string EVENT_LKA_MODULE_LINE_POWER_SUPPLY_ERROR = "EVENT_LKA_LINE_POWER_ER";
	internal const string EVENT_LKA_EVENT_MEMORY_ERROR = "EVENT_LKA_EV_MEMORY_ER";
	internal const string EVENT_LKA_DATA_ERROR = "EVENT_LKA_DATA_ER";
	internal const string EVENT_LKA_POWER_SUPPLY_VOLTAGE_ERROR = "EVENT_LKA_VOLTAGE_ER";
	internal const string EVENT_LKA_BATTERY_VOLTAGE_ERROR = "EVENT_LKA_BATTERY_VOLTAGE_ER";
	internal const string EVENT_MODULE_POWER_ERROR = "EVENT_MOD_POWER_ER";
	internal const string EVENT_MODULE_DATA_ERROR = "EVENT_MOD_DATA_ER";
	internal const string EVENT_MODULE_ACCELEROMETER_ERROR = "EVENT_MOD_ACCELEROMETER_ER";
	internal const string EVENT_MODULE_IR_RECEIVER_ERROR = "EVENT_MOD_IR_RECEIVER_ER";
	internal const string EVENT_MODULE_LINE_SECTION_FAULTY = "EVENT_MOD_SECTION_FAULT";

	/// <summary>
	/// Action lifecycle events cover an action being added, not supported, completed or not
	/// completed.
	/// </summary>
	internal const string EVENT_ACTION_ADDED = "EVENT_ACTION_ADDED";
	internal const string EVENT_NOT_SUPPORTED_ACTION = "EVENT_NOT_SUPPORTED_ACTION";

	internal const string EVENT_ACTION_COMPLETED = "EVENT_ACTION_COMPLETED";

	internal const string EVENT_ACTION_NOT_COMPLETED = "EVENT_ACTION_NOT_COMPLETED";

	internal const string EVENT_DISCONNECTED_UNIT = "EVENT_DISCONNECTED_UNIT";
	internal const string EVENT_ALL_CHILD_DISCONNECTED = "EVENT_ALL_CHILD_DISCONNECTED";

	/// <summary>
	/// Outcome events for alarm handling. They pair with ACTION_HANDLE_ALARM below.
	/// </summary>
	internal const string EVENT_ALARM_HANDLED = "EVENT_ALARM_HANDLED";
	internal const string EVENT_ALARM_NOT_HANDLED = "EVENT_ALARM_NOT_HANDLED";

	#endregion События

	#region Действия
	//ARM
	internal const string ACTION_ARM_SENSOR_GROUP = "ACTION_ARM_SENSOR_GROUP";
	/// <summary>
	/// Action names are plain strings equal to their constant names. The single and group variants
	/// come in arm and disarm pairs.
	/// </summary>
	internal const string ACTION_DISARM_SENSOR_GROUP = "ACTION_DISARM_SENSOR_GROUP";

	internal const string ACTION_ARM_SENSOR = "ACTION_ARM_SENSOR";
	internal const string ACTION_DISARM_SENSOR = "ACTION_DISARM_SENSOR";

	internal const string ACTION_ARM_IO_MODULE_GROUP = "ACTION_ARM_IO_MODULE_GROUP";
	internal const string ACTION_DISARM_IO_MODULE_GROUP = "ACTION_DISARM_IO_MODULE_GROUP";

	internal const string ACTION_ARM_IO_MODULE =  "ACTION_ARM_IO_MODULE";
	internal const string ACTION_DISARM_IO_MODULE =  "ACTION_DISARM_IO_MODULE";

	//RELAY
	internal const string ACTION_ON_RELAY = "ACTION_ON_RELAY";
	internal const string ACTION_OFF_RELAY = "ACTION_OFF_RELAY";

	/// <summary>
	/// Relay actions exist in two forms: one acting on a single relay and one acting on all relays
	/// of an IO module.
	/// </summary>
	internal const string ACTION_ON_ALL_IO_MODULE_RELAY = "ACTION_ON_ALL_IO_MODULE_RELAY";
	internal const string ACTION_OFF_ALL_IO_MODULE_RELAY ="ACTION_OFF_ALL_IO_MODULE_RELAY";

	//MODE
	internal const string ACTION_SET_AUTO_MODE = "ACTION_SET_AUTO_MODE";
	internal const string ACTION_SET_MANUAL_MODE = "ACTION_SET_MANUAL_MODE";
	internal const string ACTION_SET_REMOTE_CONTROL = "ACTION_SET_REMOTE_CONTROL";

	//Alarm
	internal const string ACTION_HANDLE_ALARM = "ACTION_HANDLE_ALARM";
	#endregion Действия

	#region Типы сообщений
	/// <summary>
	/// Message type numbers are not contiguous (1, 3, 4 and 10), so they cannot be treated as an
	/// index range.
	/// </summary>
	internal const int CHANGE_CONNECTION = 1;
	internal const int CHANGE_INPUT_STATE = 3;

	internal const int CHANGE_OUTPUT_STATE = 4;

	internal const int CHANGE_TECH_STATE = 10;
	#endregion Типы сообщений

	/// <summary>
	/// The property is expression-bodied, so each read builds a new EventId value with id 136 and
	/// name punktir_a.
	/// </summary>
	internal static EventId LogID => new(136, "punktir_a");
}
