using System;

namespace HikSDKWrapper;

// This enum is based on `FPDataTypeEnum`, `FP_DATA_TYPE` or `FingerPrintParam_T` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FingerTypeEnum : byte // u8
{
	NORMAL = 0,		// 普通指纹
	DURESS = 1,		// 胁迫指纹
	PATROL = 2,		// 巡更指纹
	SUPER = 3,		// 超级指纹
	DISMISS = 4,		// 解除指纹
}

// This enum is based on `FingerPrintStatus_T` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FingerRecvStatusEnum : byte // u8
{
	SUCCESS = 0,
	INCORRECT_ID = 1,
	INCORRECT_TYPE = 2,
	INVALID_CARD = 3,
	NOT_LINKED = 4,
}

// This enum is based on `FPIDSelect_t` or `FPBitMap_T` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FingerPrintIDEnum : byte // u8
{
	/// <summary>
	/// IDs are sequential numbers, not bits. THREE (0x03) equals ONE | TWO, so IDs must never be
	/// combined with |, and ALL (0xff) is a separate value.
	/// </summary>
	NONE = 0x00,
	ONE = 0x01,
	TWO = 0x02,
	THREE = 0x03,
	FOUR = 0x04,
	FIVE = 0x05,
	SIX = 0x06,
	SEVEN = 0x07,
	EIGHT = 0x08,
	NINE = 0x09,
	TEN = 0x0a,
	ALL = 0xff,
}

// This enum is based on `FPStatusEnum` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FPStatusEnum : byte // u8
{
	INVALID = 0,
	PROCESSING = 1,
	DELETING_FAILED = 2,
	SUCCEEDED = 3,
}

// This enum is based on `FP_Image_Quality` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FPImageQuality : byte // u8
{
	INVALID = 0,
	V1_LOW = 1,
	V1_MEDIUM = 2,
	V1_HIGH = 3, // [default]
	V1_HIGHEST = 4,

	/// <summary>
	/// Each V2 level is its V1 level plus 4; for example, V1_HIGH (3) maps to V2_HIGH (7).
	/// </summary>
	V2_LOW = 5,
	V2_MEDIUM = 6,
	V2_HIGH = 7,
	V2_HIGHEST = 8,
}

// This enum is based on `FP_Light_Condition` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FPLightCondition : byte // u8
{
	INVALID = 0,
	INDOOR = 1,
	OUTDOOR = 2,
}

// This enum is based on `FP_RECOGNITION_LEVEL` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FPRecognitionLevel : byte // u8
{
	INVALID = 0,
	/// <summary>
	/// ER_1 members take 1 to 8 by the count of zeros, and ER_3 members take that count plus 7, so
	/// ER_3_1000 is 10. Numeric order does not follow the ratio in the name: ER_1_100000000 is 8
	/// and ER_3_100 is 9, so never compare levels with &lt; or &gt;.
	/// </summary>
	ER_1_10 = 1,
	ER_1_100 = 2,
	ER_1_1000 = 3,
	ER_1_10000 = 4,
	ER_1_100000 = 5,
	ER_1_1000000 = 6,
	ER_1_10000000 = 7,
	ER_1_100000000 = 8,
	ER_3_100 = 9,
	ER_3_1000 = 10,
	ER_3_10000 = 11,
	ER_3_100000 = 12,
	ER_3_1000000 = 13,
	ER_3_10000000 = 14,
	ER_3_100000000 = 15,
	AUTO_NORMAL = 16,
	AUTO_SECURE = 17,
	AUTO_MORE_SECURE = 18,
}

// This enum is based on `FP_MATCH_FAST` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FPMatchFastMode : byte // u8
{
	INVALID = 0,
	MODE1 = 1,
	MODE2 = 2,
	MODE3 = 3,
	MODE4 = 4,
	MODE5 = 5,
	/// <summary>
	/// AUTO, at 255, lies outside the 1 to 5 mode range.
	/// </summary>
	AUTO = 255,
}

// This enum is based on `FireAlarmStatus_T` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
internal enum FireAlarmStatus : byte // u8
{
	/// <summary>
	/// These are exclusive states, not flags, so a status holds exactly one of them.
	/// </summary>
	NORMAL = 0,	           // 正常 normal
	SHORT_CIRCUIT_ALARM = 1,	           // 短路报警 short circuit alarmS
	BROKEN_CIRCUIT_ALARM = 2,	           // 断路报警 broken circuit alarm
}

/// This enum is based on `FaultAlarmStatus_T` from the [DataType.h](https://www.hikvision.com/en/support/develop-tools/?id=131) header.
[Flags]
internal enum FaultTypes : uint // It actually is a UInt64, but the values are not that big.
{
	// AND logic against the value will tell you if the fault type exists or not
	AC_DISCONNECTION = 1u << 0,	           // 交流停电 AC disconnection
	BATTERY_LOW_VOLTAGE = 1u << 1,	           // 电池电压过低 Battery low voltage
	HOST_ANTI_TAMPER = 1u << 2,	           // 主机防拆 Host anti-tamper
	PHONE_LINE_DISCONNECTION = 1u << 3,	           // 电话线断开 Phone line disconnection
	MAIN_KEYBOARD_DISCONNECTION = 1u << 4,	           // 主板连接异常 Main keyboard disconnection
	NETWORK_FAULT = 1u << 5,	           // 网络异常 Network fault
	GPRS_EXCEPTION = 1u << 6,	           // gprs异常 GPRS exception
	MBUS_EXCEPTION = 1u << 7,	           // mbus异常 MBUS exception
	HDD_EXCEPTION = 1u << 8,	           // 硬盘异常 Hard disk exception
	FPGA_FAULT = 1u << 9,	           // FPGA版本异常 FPGA fault
	/// <summary>
	/// The highest named bit is 1 &lt;&lt; 10, or 1024. Combined faults add up, so AC_DISCONNECTION
	/// plus NETWORK_FAULT is 1 + 32 = 33, and zero means no fault bit is set.
	/// </summary>
	ANALOG_FAULT = 1u << 10,	           // 模拟量异常 Analog fault
}
