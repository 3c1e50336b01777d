/*
 * Defines enums that stand in for raw integer fields and parameters of the native SDK. Each enum's
 * underlying type matches the width of the native slot it replaces (BYTE, WORD or DWORD). That
 * lets it sit inside a marshaled struct or a P/Invoke signature without moving anything; widening
 * one would shift every later field of a struct that uses it. Any native value without a named
 * member still casts in unchanged.
 */
using System;

namespace HikSDKWrapper
{
    using BOOL = Int32;
    using BYTE = Byte;
    using DWORD = UInt32;
    using HANDLE = IntPtr;
    using LONG = Int32;
    using LPVOID = IntPtr;
    using NULL = IntPtr;
    using WORD = UInt16;


    /// <summary>
    /// Passed as dwDataType to NET_DVR_SendRemoteConfig, so it is a 4-byte DWORD to match that
    /// parameter.
    /// </summary>
    internal enum LongCfgSendDataTypesEnum : DWORD
    {
        DVR_VEHICLE_CHECK = 1,
        MSC_SEND_DATA = 2,
        ACS_SEND_DATA = 3, // 门禁远程开门, 远程布防撤防,远程对讲
        TME_CARD_SEND_DATA = 4,
        TME_VEHICLE_SEND_DATA = 5,
        DVR_DEBUG_CMD = 6,
        DVR_SCREEN_CTRL_CMD = 7,
        CVR_PASSBACK_SEND_DATA = 8,
        ACS_INTELLIGENT_IDENTITY_DATA = 9, // 门禁智能身份认证授权，下发授权数据内容；
        VIDEO_INTERCOM_SEND_DATA = 10, // 可视对讲透传数据，建议使用NET_DVR_VideoIntercom_RemoteControl接口
        ENUM_SEND_JSON_DATA = 11, // 透传json数据到设备（Json格式数据可通过DVR扩展协议获取）
    }


    internal enum LoginHTTPSEnum : BYTE
    {
        TCP = 0,
        TLS = 1,
        ADAPT = 2,
    }

    internal enum LoginModesEnum : byte
    {
        PRIVATE = 0,
        ISAPI = 1,
        ADAPT = 2,
    }

    internal enum LeaderCardMode : byte
    {
        DISABLE = 0,
        NORMAL_OPEN = 1,
        AUTHORIZATION = 2,
    }

    /// <summary>
    /// Zero is INVALID, not DISABLED, so a zero-filled struct carries INVALID here. LiveDetectLevel
    /// and LiveDetAntiAttack follow the same rule.
    /// </summary>
    internal enum HumanDetection : byte
    {
        INVALID = 0,
        DISABLED = 1,
        ENABLED = 2,
    }

    internal enum LiveDetectLevel : byte
    {
        INVALID = 0,
        LOW = 1,
        MEDIUM = 2,
        HIGH = 3,
    }

    internal enum LiveDetAntiAttack : byte
    {
        INVALID = 0,
        DISABLE = 1,
        ENABLE = 2,
    }

    /// <summary>
    /// The RS485 members follow value = 2 × reader + (channel − 1). For example, reader 3 on
    /// channel 2 gives 2 × 3 + 1 = 7, which is RS485_P2_C3.
    /// </summary>
    internal enum LocalControllerStatus : WORD
    {
        OFFLINE = 0,
        ONLINE = 1,
        RS485_P1_C1 = 2, // RS485接入，本地控制器第1个读卡器，RS485通道1
        RS485_P2_C1 = 3, // RS485接入，本地控制器第1个读卡器，RS485通道2
        RS485_P1_C2 = 4, // RS485接入，本地控制器第2个读卡器，RS485通道1
        RS485_P2_C2 = 5, // RS485接入，本地控制器第2个读卡器，RS485通道2
        RS485_P1_C3 = 6, // RS485接入，本地控制器第3个读卡器，RS485通道1
        RS485_P2_C3 = 7, // RS485接入，本地控制器第3个读卡器，RS485通道2
        RS485_P1_C4 = 8, // RS485接入，本地控制器第4个读卡器，RS485通道1
        RS485_P2_C4 = 9, // RS485接入，本地控制器第4个读卡器，RS485通道2
    }

    internal enum IComLockTypes : BYTE
    {
        NORMAL = 0,
        SMART = 1,
    }

    internal enum ITSAlarmInfoType : BYTE
    {
        PAST_ALARM = 0,
        NEW_ALARM = 1,
    }


    /// <summary>
    /// Numbering starts at 1, so default(InModuleType), which is 0, has no named member.
    /// </summary>
    internal enum InModuleType : byte
    {
        LOCAL_ZONE = 1, // 本地防区
        SINGLE_ZONE = 2, // 单防区模块
        DUAL_ZONE = 3, // 双防区模块
        EIGHT_ZONE = 4, // 8路数字量输入模块
        EIGHT_CH_ANALOG_ZONE = 5, // 8路模拟量输入模块
        SINGLE_ZONE_TRIGGER = 6, // 单防区触发模块
        ONE_DOOR_DAC = 7, // 门禁控制模块（1门）
        TWO_DOOR_DAC = 8, // 门禁控制模块（2门）
        FOUR_DOOR_DAC = 9, // 门禁控制模块（4门）
    }

    /// <summary>
    /// The codes are sparse, with nothing between 0xb1 and 0xb3 or between 0xbf and 0xc3. An
    /// unlisted code received from the device still casts to this type as an unnamed value rather
    /// than failing.
    /// </summary>
    internal enum InformationMinorEventEnum : UInt32 // 信息类事件
    {
        HDD_INFO = 0xa1, // 硬盘信息
        SMART_INFO = 0xa2, // SMART信息
        REC_START = 0xa3, // 录像开始
        REC_STOP = 0xa4, // 录像结束
        REC_OVERDUE = 0xa5, // 过期录像删除(覆盖或手动)
        LINK_START = 0xa6, // 连接开始
        LINK_STOP = 0xa7, // 连接结束
        NET_DISK_INFO = 0xa8, // 网盘信息
        RAID_INFO = 0xa9, // Raid结果信息
        RUN_STATUS_INFO = 0xaa, // 设备运行状态信息
        SPARE_START_BACKUP = 0xab, // 备用服务器开始备份回放录像
        SPARE_STOP_BACKUP = 0xac, // 备用服务器停止备份回放录像
        SPARE_CLIENT_INFO = 0xad,
        ANR_RECORD_START = 0xae, // 网络录像开始 ANR
        ANR_RECORD_END = 0xaf, // 网络录像结束 ANR
        ANR_ADD_TIME_QUANTUM = 0xb0, // 增加时间段 ANR
        ANR_DEL_TIME_QUANTUM = 0xb1, // 删除时间段 ANR
        PIC_REC_START = 0xb3, // 图片录像开始
        PIC_REC_STOP = 0xb4, // 图片录像结束
        PIC_REC_OVERDUE = 0xb5, // 过期图片删除
        CLIENT_LOGIN = 0xb6,
        CLIENT_RELOGIN = 0xb7,
        CLIENT_LOGOUT = 0xb8,
        CLIENT_SYNC_START = 0xb9, // 开始同步通道
        CLIENT_SYNC_STOP = 0xba, // 停止同步通道
        CLIENT_SYNC_SUCC = 0xbb, // 同步通道成功
        CLIENT_SYNC_EXCP = 0xbc, // 同步通道失败
        GLOBAL_RECORD_ERR_INFO = 0xbd, // 全局录像状态
        BUFFER_STATE = 0xbe,
        DISK_ERRORINFO_V2 = 0xbf, // 硬盘错误信息
        UNLOCK_RECORD = 0xc3, // 开锁信息
        VIS_ALARM = 0xc4, // 可视对讲报警事件
        TALK_RECORD = 0xc5,
        ACCESSORIES_MESSAGE = 0xc6, // 配件变更消息
        EZVIZ_OPERATION = 0xcc, // 萤石操作事件
    }
}
