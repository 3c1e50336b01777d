/*
 * Names the 32-bit unsigned minor codes of device exception events, such as power, battery,
 * network and module faults and their recoveries. Values fall in three ranges: a few low codes
 * (39, 58, 59), a main run from 1024 to 1050 plus 1064 to 1067, and 64 custom codes from 2304 to
 * 2367. There is no member for 0, and an unlisted code casts to an unnamed value that
 * Enum.IsDefined reports as undefined.
 */
namespace HikSDKWrapper;

// 这个枚举改编自头文件 DataType.h 中的 Event_ExceptionMinor
internal enum ExceptionMinorEventEnum : uint
{
    /// <summary>
    /// NET_BROKEN is 39, but NET_RESUME is 1031, so this recovery code cannot be found by adding
    /// one to the fault code. The value 39 is also FINGERPRINT_COMPARE_FAIL in EventMinorEventEnum.
    /// </summary>
    NET_BROKEN                          = 39,   // 网络断开
    /// <summary>
    /// The RS485 abnormal and revert codes are adjacent, 58 then 59.
    /// </summary>
    RS485_DEVICE_ABNORMAL               = 58,   // RS485卡通讯异常
    RS485_DEVICE_REVERT                 = 59,   // RS485卡通讯恢复
	/// <summary>
	/// DEV_POWER_ON at 1024 opens the main run, which has no gaps through
	/// LOCAL_DOWNSIDE_RS485_LOOPNODE_RESUME at 1050.
	/// </summary>
	DEV_POWER_ON                        = 1024, // 设备上电
	DEV_POWER_OFF                       = 1025, // 设备掉电
	WATCH_DOG_RESET                     = 1026, // 看门狗复位
	/// <summary>
	/// From here most faults are followed directly by their recovery on the next code, as with 1027
	/// and 1028 or 1033 and 1034. NET_RESUME at 1031 and FLASH_ABNORMAL at 1032 stand alone in the
	/// middle of these pairs.
	/// </summary>
	LOW_BATTERY                         = 1027, // 蓄电池电压低
	BATTERY_RESUME                      = 1028, // 蓄电池电压恢复正常
	AC_OFF                              = 1029, // 交流电断电
	AC_RESUME                           = 1030, // 交流电恢复
	NET_RESUME                          = 1031, // 网络恢复
	FLASH_ABNORMAL                      = 1032, // FLASH读写异常
	CARD_READER_OFFLINE                 = 1033, // 读卡器掉线
	CARD_READER_RESUME                  = 1034, // 读卡器掉线恢复
	INDICATOR_LIGHT_OFF                 = 1035, // 指示灯板掉线
	INDICATOR_LIGHT_RESUME              = 1036, // 指示灯板掉线恢复
	CHANNEL_CONTROLLER_OFF              = 1037, // 通道控制器掉线
	CHANNEL_CONTROLLER_RESUME           = 1038, // 通道控制器掉线恢复
	SECURITY_MODULE_OFF                 = 1039, // 安全模块掉线
	SECURITY_MODULE_RESUME              = 1040, // 安全模块掉线恢复
	BATTERY_ELECTRIC_LOW                = 1041, // 电池电量低
	BATTERY_ELECTRIC_RESUME             = 1042, // 电池电量低恢复
	LOCAL_CONTROL_NET_BROKEN            = 1043, // 本地控制器网络断开
	LOCAL_CONTROL_NET_RSUME             = 1044, // 本地控制器网络断开恢复
	MASTER_RS485_LOOPNODE_BROKEN        = 1045, // 主口RS485环路断开
	MASTER_RS485_LOOPNODE_RESUME        = 1046, // 主口RS485环路断开恢复
	LOCAL_CONTROL_OFFLINE               = 1047, // 本地控制器离线
	LOCAL_CONTROL_RESUME                = 1048, // 本地控制器离线恢复
	LOCAL_DOWNSIDE_RS485_LOOPNODE_BROKEN= 1049, // 本地控制器下行RS485环路断开
	LOCAL_DOWNSIDE_RS485_LOOPNODE_RESUME= 1050, // 本地控制器下行RS485环路断开恢复
	/// <summary>
	/// Codes 1051 to 1063 have no member. The next four form two fault-and-recovery pairs: lock
	/// 1064 with unlock 1065, and comm break 1066 with resume 1067.
	/// </summary>
	LOCAL_LOGIN_LOCK                    = 1064, // 连续三次密码错误，锁定设备
	LOCAL_LOGIN_UNLOCK                  = 1065, // 锁定设备，自动解锁
    SUBMARINEBACK_COMM_BREAK            = 1066, // 子板通讯中断
    SUBMARINEBACK_COMM_RESUME           = 1067, // 子板通讯中断恢复
	/// <summary>
	/// EXCEPTION_CUSTOMn equals 2303 plus n, from EXCEPTION_CUSTOM1 at 2304 to EXCEPTION_CUSTOM64
	/// at 2303 + 64 = 2367. Nothing is named from 1068 through 2303.
	/// </summary>
	EXCEPTION_CUSTOM1                   = 2304, // 自定义异常事件1
	EXCEPTION_CUSTOM2                   = 2305, // 自定义异常事件2
	EXCEPTION_CUSTOM3                   = 2306, // 自定义异常事件3
	EXCEPTION_CUSTOM4                   = 2307, // 自定义异常事件4
	EXCEPTION_CUSTOM5                   = 2308, // 自定义异常事件5
	EXCEPTION_CUSTOM6                   = 2309, // 自定义异常事件6
	EXCEPTION_CUSTOM7                   = 2310, // 自定义异常事件7
	EXCEPTION_CUSTOM8                   = 2311, // 自定义异常事件8
	EXCEPTION_CUSTOM9                   = 2312, // 自定义异常事件9
	EXCEPTION_CUSTOM10                  = 2313, // 自定义异常事件10
	EXCEPTION_CUSTOM11                  = 2314, // 自定义异常事件11
	EXCEPTION_CUSTOM12                  = 2315, // 自定义异常事件12
	EXCEPTION_CUSTOM13                  = 2316, // 自定义异常事件13
	EXCEPTION_CUSTOM14                  = 2317, // 自定义异常事件14
	EXCEPTION_CUSTOM15                  = 2318, // 自定义异常事件15
	EXCEPTION_CUSTOM16                  = 2319, // 自定义异常事件16
	EXCEPTION_CUSTOM17                  = 2320, // 自定义异常事件17
	EXCEPTION_CUSTOM18                  = 2321, // 自定义异常事件18
	EXCEPTION_CUSTOM19                  = 2322, // 自定义异常事件19
	EXCEPTION_CUSTOM20                  = 2323, // 自定义异常事件20
	EXCEPTION_CUSTOM21                  = 2324, // 自定义异常事件21
	EXCEPTION_CUSTOM22                  = 2325, // 自定义异常事件22
	EXCEPTION_CUSTOM23                  = 2326, // 自定义异常事件23
	EXCEPTION_CUSTOM24                  = 2327, // 自定义异常事件24
	EXCEPTION_CUSTOM25                  = 2328, // 自定义异常事件25
	EXCEPTION_CUSTOM26                  = 2329, // 自定义异常事件26
	EXCEPTION_CUSTOM27                  = 2330, // 自定义异常事件27
	EXCEPTION_CUSTOM28                  = 2331, // 自定义异常事件28
	EXCEPTION_CUSTOM29                  = 2332, // 自定义异常事件29
	EXCEPTION_CUSTOM30                  = 2333, // 自定义异常事件30
	EXCEPTION_CUSTOM31                  = 2334, // 自定义异常事件31
	EXCEPTION_CUSTOM32                  = 2335, // 自定义异常事件32
	EXCEPTION_CUSTOM33                  = 2336, // 自定义异常事件33
	EXCEPTION_CUSTOM34                  = 2337, // 自定义异常事件34
	EXCEPTION_CUSTOM35                  = 2338, // 自定义异常事件35
	EXCEPTION_CUSTOM36                  = 2339, // 自定义异常事件36
	EXCEPTION_CUSTOM37                  = 2340, // 自定义异常事件37
	EXCEPTION_CUSTOM38                  = 2341, // 自定义异常事件38
	EXCEPTION_CUSTOM39                  = 2342, // 自定义异常事件39
	EXCEPTION_CUSTOM40                  = 2343, // 自定义异常事件40
	EXCEPTION_CUSTOM41                  = 2344, // 自定义异常事件41
	EXCEPTION_CUSTOM42                  = 2345, // 自定义异常事件42
	EXCEPTION_CUSTOM43                  = 2346, // 自定义异常事件43
	EXCEPTION_CUSTOM44                  = 2347, // 自定义异常事件44
	EXCEPTION_CUSTOM45                  = 2348, // 自定义异常事件45
	EXCEPTION_CUSTOM46                  = 2349, // 自定义异常事件46
	EXCEPTION_CUSTOM47                  = 2350, // 自定义异常事件47
	EXCEPTION_CUSTOM48                  = 2351, // 自定义异常事件48
	EXCEPTION_CUSTOM49                  = 2352, // 自定义异常事件49
	EXCEPTION_CUSTOM50                  = 2353, // 自定义异常事件50
	EXCEPTION_CUSTOM51                  = 2354, // 自定义异常事件51
	EXCEPTION_CUSTOM52                  = 2355, // 自定义异常事件52
	EXCEPTION_CUSTOM53                  = 2356, // 自定义异常事件53
	EXCEPTION_CUSTOM54                  = 2357, // 自定义异常事件54
	EXCEPTION_CUSTOM55                  = 2358, // 自定义异常事件55
	EXCEPTION_CUSTOM56                  = 2359, // 自定义异常事件56
	EXCEPTION_CUSTOM57                  = 2360, // 自定义异常事件57
	EXCEPTION_CUSTOM58                  = 2361, // 自定义异常事件58
	EXCEPTION_CUSTOM59                  = 2362, // 自定义异常事件59
	EXCEPTION_CUSTOM60                  = 2363, // 自定义异常事件60
	EXCEPTION_CUSTOM61                  = 2364, // 自定义异常事件61
	EXCEPTION_CUSTOM62                  = 2365, // 自定义异常事件62
	EXCEPTION_CUSTOM63                  = 2366, // 自定义异常事件63
	/// <summary>
	/// EXCEPTION_CUSTOM64 at 2367 is the highest value, well within uint range.
	/// </summary>
	EXCEPTION_CUSTOM64                  = 2367, // 自定义异常事件64
}
