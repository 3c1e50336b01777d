/*
 * Gathers the protocol's vocabulary as nested enums in one static class: command opcodes, return
 * codes, a bit-flag state byte, device and element type codes, file, bind and control codes, event
 * codes and SNID type numbers. Most enums fix a byte or ushort underlying type, so a raw field of
 * that width casts to them unchanged, while PPKTypes stays int. Other files import the class with
 * using static and name these types without the Protocol prefix. No state is held and no code runs
 * here.
 */
using System;

namespace RunModule
{
	static class Protocol
	{
		/// <summary>
		/// Opcodes are one byte. 0x70–0x75 carry the KD2_ prefix, 0x80–0x95 and 0xee form a second
		/// set, and 0xaa–0xaf cover file operations and API_REMOTE.
		/// </summary>
		internal enum Commands : byte
		{
			KD2_GET_FLASH_STATE = 0x70,
			KD2_GET_STORE_STATE = 0x71,
			KD2_CMD_STORE_SYNC = 0x72,
			KD2_CMD_STORE_ASYNC = 0x73,
			KD2_CMD_STORE_CHECK_ASYNC = 0x74,
			KD2_CMD_STORE_STOP_ASYNC = 0x75,
			GET_VERSION = 0x80,
			GET_STATE = 0x81,
			DISPLAY = 0x82,
			RTC_WORK = 0x84,
			GET_EVENTS = 0x86,
			CONTROL = 0x87,
			NEW_STATUS = 0x89,
			GET_STATUS = 0x91,
			AS_REQUEST = 0x93,
			USER = 0x94,
			WIRELESS = 0x95,
			SYNC = 0xee,
			FILE_LIST = 0xaa,
			CREATE_FILE = 0xab,
			READ_FILE = 0xac,
			REMOVE_FILE = 0xad,
			API_REMOTE = 0xaf,
			/// <summary>
			/// GET_SU_VERSION has the same value 0x73 as KD2_CMD_STORE_ASYNC, so a byte 0x73 cast
			/// to Commands equals both, and ToString may return either name.
			/// </summary>
			GET_SU_VERSION = 0x73,
		}

		/// <summary>
		/// These are two-byte result codes. OK is zero, so default(ReturnCodes) reads as success.
		/// COMMAND_IN_PROGRESS is written 0x00A, which is 10.
		/// </summary>
		internal enum ReturnCodes : ushort
		{
			OK = 0x0000,
			ERROR = 0x0001,
			NO_CONNECTION = 0x0002,
			CONFIG_ERROR = 0x0005,
			TYPE_ERROR = 0x0006,
			COMMAND_IN_PROGRESS = 0x00A,
			USERNOTFOUND = 0x000B,
			ERROROBJECTTYPE = 0x001A,
			UNKNOWCOMMAND = 0x001B,
			ENDOFOBJECTLIST = 0x001E,
			NONEWPROTOCOLRECORDS = 0x001F,
			FILENOTFOUND = 0x005A,
			EOF = 0x005B,
			FILEWRITEERROR = 0x005C,
			NEEDRESET = 0x005D,
			NO_RIGHTS = 0x005E,
			NEED_LOGIN = 0x005F
		}

		/// <summary>
		/// Each member is one bit of a single byte, and all eight bits are named. For example, 0x09
		/// is BOOTLOADER | PROTOCOL, and HasFlag tests one bit of it.
		/// </summary>
		[Flags]
		internal enum StateWord : byte
		{
			BOOTLOADER = (1 << 0),
			OSCILLOSCOPE = (1 << 1),
			ACCESS = (1 << 2),
			PROTOCOL = (1 << 3),
			AW_NOT_READY = (1 << 4),
			MULTI_IP = (1 << 5),
			SERIAL_SEARCH_RUNNING = (1 << 6),
			NEW_STATUSES = (1 << 7),
		}

		/// <summary>
		/// Values mix decimal and hex but ascend throughout from 6 to 128: FIRE 0x11 is 17,
		/// MANUAL_FIRE is 18, FIRE1_OUTPUT is 25 and FIRE2_OUTPUT is 26.
		/// </summary>
		internal enum TCUsecases : byte
		{
			FAILURE_OUTPUT = 6,
			TECHNO_INPUT = 9,
			RESET_INPUT = 14,
			FIRE = 0x11,
			MANUAL_FIRE = 0x12,
			FIRE1_OUTPUT = 0x19,
			FIRE2_OUTPUT = 0x1A,
			ALARM_INPUT = 33,
			BUTTON_ARM = 34,
			BUTTON_DISARM = 35,
			ALARM_OUTPUT = 39,
			ARM_OUTPUT = 40,
			DUTY_CONTROL_INPUT = 41,
			EXTINGUISH_OUTPUT = 48,
			EVACUATION_OUTPUT = 49,
			DIRECTION = 51,
			REMOTE_CONTROL_INPUT = 53,
			LAUNCH_ENDS_INPUT = 54,
			LAUNCH_CANCELED_INPUT = 55,
			FAILURE_INPUT = 64,
			ANNUNCIATOR = 80,
			AREA_LINK = 96,
			READER = 112,
			ACCESS_POINT = 113,
			UNIVERSAL_OUTPUT = 128
		}

		/// <summary>
		/// No underlying type is given, so this enum is int; Unknown = 0 is also what
		/// default(PPKTypes) gives.
		/// </summary>
		internal enum PPKTypes
		{
			Unknown = 0,
			PPK = 1,
			PPK_M = 2,
			PPK_E = 3,
			PPK_E_9 = 4,
			PPK_T = 5,
		}

		/// <summary>
		/// Byte codes are mostly ascending from 0x04 to 0x3a, with PC set apart at 0xF0. SKU (32)
		/// is listed after SKASH (0x21 = 33).
		/// </summary>
		internal enum NetDevTypes : byte
		{
			SKSHS01 = 0x04,
			NCLB = 0x07,
			SKIU01 = 0x08,
			SKSHS02 = 0x09,
			BIS_01 = 14,
			SKSHS04 = 17,
			PPO01 = 0x17,
			SKUP = 0x18,
			PPD01 = 0x19,
			SKIU02 = 0x1b,
			R020 = 0x1D,
			PUO3 = 0x1F,
			SKASH = 0x21,
			SKU = 32,
			PPK = 34,
			BIS = 35,
			KA2 = 36,
			KD2 = 0x29,
			TI = 0x2D,
			RK = 46,
			PUO3R = 47,
			IBP12 = 51,
			SKIU06 = 54,
			SKSHS16 = 0x3a,
			PC = 0xF0,
		}

		/// <summary>
		/// NONE is zero. The device codes then run 0x05 to 0x1F with no gaps, 27 members in all.
		/// </summary>
		internal enum LadogaDevTypes : byte
		{
			NONE = 0x00,
			PD_RK = 0x05,
			MK_RK = 0x06,
			MK1_RK = 0x07,
			IPR_RK = 0x08,
			FOTON12_RK = 0x09,
			FOTON19_RK = 0x0A,
			FOTON_SH2_RK = 0x0B,
			FOTON12B_RK = 0x0C,
			GLASS_3_RK = 0x0D,
			KTC_RK = 0x0E,
			PIRON8_RK = 0x0F,
			PIRON8B_RK = 0x10,
			STZ_RK = 0x11,
			GRAN_RK = 0x12,
			TRUBACH_RK = 0x13,
			TRUBACH_T_RK = 0x14,
			ZVON_RK = 0x15,
			BKV_RK = 0x16,
			BRV_RK = 0x17,
			KTC1_RK = 0x18,
			MK2_RK = 0x19,
			MK3_RK = 0x1A,
			PIRON_S2_RK = 0x1B,
			PIRON4_RK = 0x1C,
			PIRON5_RK = 0x1D,
			STZ1_RK = 0x1E,
			MK4_RK = 0x1F,
		}

		internal enum RbcFileTypes : byte
		{
			FILE_TYPE_BIN = 0,
			FILE_TYPE_DATA = 4
		}

		internal enum RbcFileHeaderSizes : byte
		{
			PC = 0x0a,
			FAT = 0x10,
			LINKED = 0x14
		}

		/// <summary>
		/// Codes ascend from 0x01 to 0x20, then ASTRA sits at 0x40. Gaps such as 0x05–0x0A have no
		/// name.
		/// </summary>
		internal enum AUTypes : byte
		{
			MKZ = 0x01,
			AVI = 0x02,
			ADPI = 0x03,
			ISM5 = 0x04,
			ISM1 = 0x0B,
			AR1 = 0x0C,
			ISM4 = 0x0D,
			ISM2 = 0x0E,
			AMK = 0x0F,
			ATI = 0x10,
			AOPI = 0x11,
			ISM220 = 0x14,
			OSZ = 0x16,
			MPT = 0x17,
			A2RPI = 0x18,
			A2DPI = 0x19,
			ARMINI = 0x1A,
			IRS = 0x1B,
			A2ISM2 = 0x1D,
			AR5 = 0x20,
			ASTRA = 0x40
		}

		internal enum LadogaBindCommands : byte
		{
			START_BIND = 0x01,
			STOP_BIND = 0x02,
			DELETE = 0x03,
			ERASE_ALL = 0x04
		}

		/// <summary>
		/// Event codes are sparse: 0x00–0x26, 0x3c–0x3f, 0x41–0x58, 0xBE–0xBF and 0xC8–0xCF. A
		/// value in a gap still casts to EventCodes but matches no name.
		/// </summary>
		internal enum EventCodes : ushort
		{
			NOT_USED = 0x0,
			WIRE_CIRCUITING = 0x1,
			WIRE_BREACKAGE = 0x2,
			UNRECOGNIZABLE = 0x3,
			NO_CONNECTION = 0x4,
			TAMPER = 0x5,
			INSENSE = 0x6,
			DUST = 0x7,
			FIRE = 0x8,
			ERROR = 0x9,
			CONFIGURATION = 0xa,
			DOUBLE_ADDRESS_DETECT = 0xb,
			LOW_SENSE = 0xc,
			OPEN = 0xd,
			CLOSE = 0xe,
			TEST_FAILURE = 0xf,
			ALARM = 0x10,
			TEST_FIRE = 0x11,
			NOISE = 0x12,
			HARDWARE_FAULT = 0x13,
			WAIT_START = 0x14,
			DEVICE_SUBSTITUTION = 0x15,
			DOOR_HOLDING = 0x16,
			DOOR_BREAK = 0x17,
			NOISE_IN_THE_ROOM = 0x18,
			BROKEN_GLASS = 0x19,
			IMITATION_FIXED = 0x1a,
			BLOCKED = 0x1b,
			RELEASED = 0x1c,
			DOOR_CLOSED = 0x1d,
			DOOR_OPENED = 0x1e,
			NOT_CALIBRATED = 0x1f,
			ND_NO_CONNECTION = 0x20,
			WIRE_BREAK_BY_PLUS = 0x21,
			WIRE_BREAK_BY_MINUS = 0x22,
			WAS_REBOOT = 0x23,
			FIRE_DIFF = 0x24,
			FIRE_MAX = 0x25,
			NO_220 = 0x26,
			SYSTEM_START = 0x3c,
			TIME_CHANGE = 0x3d,
			TIME_FAULT = 0x3e,
			TEST_LOG = 0x3f,
			LOW_VOLTAGE = 0x41,
			HIGH_VOLTAGE = 0x42,
			ON = 0x43,
			OFF = 0x44,
			SYNC_ERROR = 0x45,
			BASE_POWER_SUPPLY = 0x46,
			REZERV_POWER_SUPPLY = 0x47,
			WRONG_ACCESS_CODE = 0x48,
			ISOLATOR_ON = 0x49,
			IN_BOOTLOADER = 0x4A,
			WIRE1_BREACKAGE = 0x4B,
			WIRE2_BREACKAGE = 0x4C,
			OUTPUT_SUPPLY = 0x4D,
			BATTERY_ABSENT = 0x4E,
			ALARM_ANGLE = 0x4F,
			ALARM_SHOCK = 0x50,
			ALARM_AUDIO = 0x51,
			ALARM_LONG_SIGNAL = 0x52,
			ALARM_LONG_LOW_SIGNAL = 0x53,
			ALARM_LEVEL_1_ERROR = 0x54,
			ALARM_LEVEL_2_ERROR = 0x55,
			ALARM_ACCELEROMETER_ERROR = 0x56,
			DISABLED_IN_CONFIGURATION = 0x57,
			BAD_CLIENT = 0x58,
			CID_NO_ANSWER = 0xBE,
			CID_NO_CONFORMATION = 0xBF,
			MODEM_NO_REG = 0xC8,
			MODEM_LOW_SIGNAL = 0xC9,
			MODEM_PINCODE_PERSIST = 0xCA,
			MODEM_VERSION_UNSUPPORTED = 0xCB,
			MODEM_LOW_BALANCE = 0xCC,
			MODEM_SMS_CANNOT_SEND = 0xCD,
			MODEM_GPRS_CONFIG_ERROR = 0xCE,
			MODEM_GPRS_CANNOT_CONNECT = 0xCF
		}

		/// <summary>
		/// Commands of the CONTROL request to one element, sent as 16 bits after its SNID. Areas use
		/// 1 (reset), 60 and 61 (arm, disarm), 52 and 53; scripts 10 and 11; loops 30 (search).
		/// </summary>
		internal enum ControlDevice : ushort
		{
			/// <summary>
			/// C# enums accept any value of their underlying type, so a ushort such as 60 still
			/// casts to ControlDevice even though only these ten values have names.
			/// </summary>
			RESET = 1,
			ENABLE = 2,
			DISABLE = 3,
			BYPASS = 50,
			DUTY = 51,
			M_OPEN = 70,
			LOCK = 71,
			UNLOCK = 72,
			PERM_OP = 73,
			DENY_OP = 74,
		}

		/// <summary>
		/// Values run 0 to 43 with no gaps. They are written in hex up to RS485_CONF0 (0x0F) and in
		/// decimal from SCRIPT (16) on.
		/// </summary>
		internal enum SystemSNIDTypes : ushort
		{
			AREAS = 0x00, // areas
			NDS = 0x01, // nds
			ACCESS_LEVEL = 0x02,
			CALENDAR = 0x03,
			TIME_ZONE = 0x04,
			MENU_SETTINGS = 0x05,
			LIST_OF_AREAS = 0x06,
			LOCAL_DB = 0x07,
			PPK_PERIPHERY = 0x08,
			AW_CONF = 0x09,
			AW2_WIRE1_CONF = 0x0A,
			AW2_WIRE2_CONF = 0x0B,
			MODEM_COMMANDS = 0x0C,
			IP_CONF0 = 0x0D,
			RS232_CONF0 = 0x0E,
			RS485_CONF0 = 0x0F,
			SCRIPT = 16,
			IP_DEVICE_PORT_CONF = 17,
			IP_DEVICE_CONF = 18,
			PC_HANDLER = 19,
			KERNEL = 20,
			CONSOLE = 21,
			CONSOLE_WEB = 22,
			SD = 23,
			UPS = 24,
			INPUT_TAMPER = 25,
			LED = 26,
			RELAYS = 27,
			OUTS = 28,
			PCN = 29,
			READER = 30,
			WIRE1 = 31,
			WIRE2 = 32,
			ADDR_DEVICES_P2 = 33,
			AREAS_TASK = 34,
			IN = 35,
			ACCESS_POINTS = 36,
			DIRECTION = 37,
			BUTTONS = 38,
			LOCAL_VARIABLE = 39,
			AREA_VARIABLE = 40,
			GLOBAL_VARIABLE = 41,
			RIELTA_WIRELESS = 42,
			ARCHER_WIRELESS = 43,
		}
	}
}
